/*
 * Pools CoinDrop objects that appear in the world when a reward drops. DropCoin splits a total
 * into whole-number pieces and Drop shows each piece on an inactive pooled coin, growing the pool
 * when none is free; TouchToCoin sends tapped coins onward, and RESET_GAME hides them all. The
 * list is created in Start, so drops depend on Start having run.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolCoin : MonoBehaviour,IListener
{
    private static PoolCoin instance = null;

    public static PoolCoin Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }

    public CoinDrop m_Coin;

    private List<CoinDrop> lstCoin;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);
        lstCoin = new List<CoinDrop>();
        for (int i = 0; i < 5; i++)
        {
            CoinDrop temp = Instantiate(m_Coin);
            temp.gameObject.SetActive(false);

            lstCoin.Add(temp);
        }
    }

    /// <summary>
    /// Rounds the total up, caps the piece count at the total, gives each piece the floored share
    /// and gives the last piece the remainder, e.g. 10.2 in 3 pieces becomes 11 as 3, 3 and 5.
    /// </summary>
    public void DropCoin(Vector3 pos, int idResource, double gold, int num)
    {
        gold = Common.RoundUp(gold);
        if (gold < num)
            num = (int)gold;
        double numTemp = gold / num;
        numTemp = Common.RoundDown(numTemp);
        if (numTemp == 0)
            numTemp = 1;
        for (int i = 0; i < num; i++)
        {
            if (i == num - 1)
                numTemp = gold- (num - 1)*numTemp;
            Drop(pos, idResource, numTemp);
        }
    }

    /// <summary>
    /// Reuses the first inactive coin; if all are busy a new one is created and kept, so the pool
    /// only grows.
    /// </summary>
    private void Drop(Vector3 pos, int idResource, double gold)
    {
        for (int i = 0; i < lstCoin.Count; i++)
        {
            if (!lstCoin[i].gameObject.activeSelf)
            {
                lstCoin[i].transform.position = pos;
                lstCoin[i].Show(idResource, gold);
                return;
            }
        }
        CoinDrop temp = Instantiate(m_Coin);
        temp.gameObject.SetActive(false);
        lstCoin.Add(temp);
        temp.transform.position = pos;
        temp.Show(idResource, gold);
        return;
    }

    public void TouchToCoin(Vector2 pos)
    {
        // A zero-direction ray returns the colliders overlapping the touch point, so every coin
        // under the finger is triggered, not only the top one.
        RaycastHit2D[] hits = Physics2D.RaycastAll(pos, Vector2.zero);

        foreach (RaycastHit2D hit in hits)
        {
            if (hit.collider != null)
            {
                if (hit.collider.tag == "Coin")
                {
                    hit.collider.GetComponent<CoinDrop>().MoveCoin();
                }
            }
        }
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.RESET_GAME)
        {
            for (int i = 0; i < lstCoin.Count; i++)
            {
                lstCoin[i].gameObject.SetActive(false);
            }
        }
    }
}
