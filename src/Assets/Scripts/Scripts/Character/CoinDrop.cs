/*
 * Runs one dropped coin. `Show` sets its icon, activates it and throws it upward with a random
 * force. The first collision plays the gold sound and makes the coin collectible. `MoveCoin`,
 * called by the five-second timer or from elsewhere, then hands the amount to the fly-to-counter
 * pool and the floating text pool, and hides the coin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CoinDrop : MonoBehaviour
{
    public SpriteRenderer renderer;
    private int m_IdRes;
    private double m_coin;
    
    public Rigidbody2D rigidbody;
    private bool isMove;
    // Use this for initialization
    void Start()
    {
        rigidbody = gameObject.GetComponent<Rigidbody2D>();
    }
    public void Show(int idRes,double coin)
    {
        m_IdRes = idRes;
        m_coin = coin;
        renderer.sprite = ResourceManager.Instance.GetIcon(m_IdRes);
        gameObject.SetActive(true);
        rigidbody = gameObject.GetComponent<Rigidbody2D>();
        // `Random.Range` with ints excludes the maximum, so x falls in -1500..19 and y in
        // 4000..4999.
        rigidbody.AddForce(new Vector2(Random.Range(-1500,20), Random.Range(4000, 5000)));
        // While `isMove` is true, `MoveCoin` does nothing, so a coin cannot be collected in
        // mid-air.
        isMove = true;
        StartCoroutine(Drop());
        isSoundPlay = true;
    }

    IEnumerator Drop()
    {
        yield return new WaitForSeconds(5f);
        MoveCoin();
    }
    public void MoveCoin()
    {
        // After the coin lands, the first call sets `isMove` back to true, so the coin is credited
        // only once.
        if (!isMove)
        {
            isMove = true;
            PoolCoinFly.Instance.MoveDirect(transform.position, m_IdRes, m_coin);
            PoolTextGold.Instance.ShowTextDmg(Carry.Convert(m_coin), transform.position + new Vector3(0, Random.Range(0f, 0.8f), 0));
            gameObject.SetActive(false);
        }
    }
    bool isSoundPlay = false;
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // `isSoundPlay` is set by `Show`, so the sound plays and the coin is unlocked only on the
        // first contact after each throw.
        if (isSoundPlay)
        {
            isSoundPlay = false;
            SoundScripts.Instance.PlaySoundGold();
            isMove = false;
        }
    }
}
