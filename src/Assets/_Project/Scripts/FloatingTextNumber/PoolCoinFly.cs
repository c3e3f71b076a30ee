/*
 * Pools CoinFly objects that fly a reward to its counter in the UI. MoveDirect splits the amount
 * into whole pieces like PoolCoin, picks one destination for the resource type, and launches each
 * piece on its own random Bezier path; each coin credits its share when it arrives. RESET_GAME
 * hides every flying coin, which drops any share still in flight.
 */
using UnityEngine;
using System.Collections.Generic;


public class PoolCoinFly : MonoBehaviour, IListener
{
    private static PoolCoinFly instance = null;

    public static PoolCoinFly Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }

    /// <summary>
    /// Destinations per resource, with a Top and a Normal variant chosen by isToplayer; the
    /// ItemResHide fields are shown only for Top targets.
    /// </summary>
    public Transform posGoldTop;
    public Transform posGoldNormal;

    public Transform posGemTop;
    public Transform posGemNormal;

    public Transform posRelicTop;
    public Transform posRelicNormal;

    public ItemResHide ItemGoldTop;
    public ItemResHide ItemGemTop;
    public ItemResHide ItemRelicTop;

    public CoinFly m_CoinFly;

    private List<CoinFly> lstCoinFly;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    CoinFly InitFly()
    {
        CoinFly temp = Instantiate(m_CoinFly);
        temp.gameObject.SetActive(false);

        lstCoinFly.Add(temp);

        return temp;
    }

    // Use this for initialization
    void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);
        lstCoinFly = new List<CoinFly>();
        for (int i = 0; i < 5; i++)
        {
            InitFly();
        }
    }

    /// <summary>
    /// Rounds up, caps numCoin at the total and floors the share, with the remainder on the last
    /// coin, e.g. 7 in 2 coins flies 3 and 4; SetResourceTarget runs once, so the Top item is shown
    /// once per call.
    /// </summary>
    public void MoveDirect(Vector3 startPos, int idRes, double resValue, int numCoin = 1, bool isToplayer = false)
    {
        resValue = Common.RoundUp(resValue);
        if (resValue < numCoin)
            numCoin = (int)resValue;

        Vector2 vStart = startPos;
        Vector2 vEnd = SetResourceTarget(idRes, isToplayer);

        double resTemp = resValue / numCoin;
        resTemp = Common.RoundDown(resTemp);
        if (resTemp == 0)
            resTemp = 1;
        for (int i = 0; i < numCoin; i++)
        {
            if(i == numCoin-1)
                resTemp = resValue - (numCoin-1)*resTemp;
            OnFly(vStart, vEnd, idRes, resTemp, isToplayer);
        }
    }

    /// <summary>
    /// A new path is drawn per coin, so coins from one call spread out; a new CoinFly is made and
    /// kept when none is inactive.
    /// </summary>
    private void OnFly(Vector2 vStart, Vector2 vEnd, int idRes, double gold, bool istoplayer)
    {
        Vector2[] lstVector = MyBezier.GetPath(vStart, vEnd);

        for (int i = 0; i < lstCoinFly.Count; i++)
        {
            if (!lstCoinFly[i].gameObject.activeSelf)
            {
                lstCoinFly[i].transform.position = vStart;
                lstCoinFly[i].Move(lstVector, idRes, gold, istoplayer);
                return;
            }
        }
        CoinFly temp = InitFly();
        temp.transform.position = vStart;
        temp.Move(lstVector, idRes, gold, istoplayer);
    }

    /// <summary>
    /// GOLD and RELIC have their own targets; every other id, including unknown ones, goes to the
    /// gem targets.
    /// </summary>
    Vector2 SetResourceTarget(int id, bool isToplayer)
    {
        Vector2 vEnd = new Vector2(0, 0);
        switch (id)
        {
            case (int)RESOURCE_TYPE.GOLD:
                if (isToplayer)
                {
                    vEnd = posGoldTop.transform.position;
                    ItemGoldTop.Show();
                }
                else
                    vEnd = posGoldNormal.transform.position;
                break;
            case (int)RESOURCE_TYPE.RELIC:

                if (isToplayer)
                {
                    vEnd = posRelicTop.transform.position;
                    ItemRelicTop.Show();
                }
                else
                    vEnd = posRelicNormal.transform.position;
                break;
            default:
                if (isToplayer)
                {
                    vEnd = posGemTop.transform.position;
                    ItemGemTop.Show();
                }
                else
                    vEnd = posGemNormal.transform.position;
                break;
        }
        return vEnd;
    }


    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.RESET_GAME)
        {
            for (int i = 0; i < lstCoinFly.Count; i++)
            {
                lstCoinFly[i].gameObject.SetActive(false);
            }
        }
    }
}
