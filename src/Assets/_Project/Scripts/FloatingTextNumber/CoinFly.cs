/*
 * Moves one pooled coin sprite along a precomputed path of points, spinning as it goes. Move sets
 * the icon, sorting layer and path and activates the object; Update steps toward each point in
 * turn and, after the last, credits the coin value through ResourceManager, plays the gold sound
 * and deactivates so the pool can reuse it.
 */
using UnityEngine;
using DG.Tweening;

public class CoinFly : MonoBehaviour
{
    Vector2[] lstPoints = null;

    int IdRes;

    double m_coin;

    int numberOfPoints;

    bool isStartMove = false;

    int indexMove;

    public SpriteRenderer render;

    float Speed = 3;

    Vector3 vrotation = new Vector3(0, 0, 10);

    public string LayerTop;
    public string LayerCoin;
    // Use this for initialization
    void Start()
    {


    }

    /// <summary>
    /// Resets rotation and indexMove so a reused coin starts fresh; isTop picks LayerTop over
    /// LayerCoin for sorting.
    /// </summary>
    public void Move(Vector2[] lst, int id, double coin, bool isTop)
    {
        render.sprite = ResourceManager.Instance.GetIcon(id);
        m_coin = coin;
        IdRes = id;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        render.sortingLayerName = (isTop) ? LayerTop : LayerCoin;
        lstPoints = lst;
        numberOfPoints = lstPoints.Length;
        isStartMove = true;
        indexMove = 0;
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (isStartMove)
        {
            // Speed is in world units per second, while the spin is a fixed 10 degrees per frame.
            transform.position = Vector3.MoveTowards(transform.position, lstPoints[indexMove], Time.deltaTime * Speed);

            transform.Rotate(vrotation);
            // MoveTowards lands exactly on the point once in reach, so this equality check
            // advances to the next point; the cast drops z before comparing.
            if ((Vector2)transform.position == lstPoints[indexMove])
            {
                indexMove++;
                if (indexMove >= numberOfPoints)
                {
                    ResourceManager.Instance.UpdateResourceValue(IdRes, m_coin);
                    gameObject.SetActive(false);
                    isStartMove = false;
                    SoundScripts.Instance.PlaySoundGold();
                }
            }
        }
    }
}
