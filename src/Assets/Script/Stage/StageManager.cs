/*
 * Runs the fight. It keeps the current stage and mob number in PlayerPrefs, builds a MobData for
 * the mob on screen, and applies damage through Attack. A kill reports the mob to QuestManager,
 * drops gold coins, and moves on to the next mob or stage. It then hides the mob and spawns the
 * next one half a second later. During that gap m_Data is null, so IsCanTap is false and Attack
 * does nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StageManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static StageManager instance = null;

    public static StageManager Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }
    #endregion

    public Transform posMob;
    public Text lbHp;
    public Text lbStage;
    public Image gaugeHp;

    string KeyStage = "Stage";
    string KeyMob = "Mob";
    const int NumMob = 10;
    const float TimeNextMob = 0.5f;
    // where the coins of a killed mob fall, under it
    Vector3 CoinOffset = new Vector3(0, -1, 0);

    int m_Stage;
    int m_Mob;
    MobData m_Data;
    bool isDoubleCoin = false;

    /// <summary>
    /// Defaults start a new save at stage 1, mob 1.
    /// </summary>
    void Awake()
    {
        instance = this;
        m_Stage = PlayerPrefs.GetInt(KeyStage, 1);
        m_Mob = PlayerPrefs.GetInt(KeyMob, 1);
    }

    void Start()
    {
        NewMob();
    }

    /// <summary>
    /// Each click goes to PoolCoin as a world point and calls Hero.Attack, even while no mob is on
    /// screen.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            PoolCoin.Instance.TouchToCoin(pos);
            Hero.Instance.Attack();
        }
    }

    public bool IsCanTap
    {
        get
        {
            return m_Data != null;
        }
    }

    void NewMob()
    {
        m_Data = new MobData(m_Stage, m_Mob, NumMob);
        posMob.gameObject.SetActive(true);
        UpdateUI();
    }

    /// <summary>
    /// Only hero damage shows a floating number. HP is clamped at zero before Kill. Because
    /// UpdateUI runs after Kill has cleared m_Data, only the stage label refreshes, and it already
    /// shows the next mob's number.
    /// </summary>
    public void Attack(double dmg, bool isHero = false)
    {
        if (m_Data == null)
        {
            return;
        }
        if (isHero)
        {
            PoolTextDmg.Instance.ShowTextDmg(Carry.Convert(dmg), posMob.position);
        }
        m_Data.Hp -= dmg;
        if (m_Data.Hp <= 0)
        {
            m_Data.Hp = 0;
            Kill();
        }
        UpdateUI();
    }

    /// <summary>
    /// m_Data is cleared first, so any further hit before the next mob spawns is ignored. Gold is
    /// the mob's base gold times the values of effect 112 and of the effect picked by mob kind,
    /// doubled while isDoubleCoin is set. For example, killing mob 10 of stage 4 saves stage 5, mob
    /// 1.
    /// </summary>
    void Kill()
    {
        MobData mob = m_Data;
        m_Data = null;
        QuestManager.Instance.KillMob(mob);

        int idEffect = mob.IsBoss ? 142 : mob.IsRare ? 132 : 122;
        double gold = mob.Gold * EffectManager.Instance.GetEffectData(112, 0).EffectValue * EffectManager.Instance.GetEffectData(idEffect, 0).EffectValue;
        if (isDoubleCoin)
        {
            gold *= 2;
        }
        int idGold = (int)RESOURCE_TYPE.GOLD;
        PoolCoin.Instance.DropCoin(posMob.position + CoinOffset, idGold, gold, Common.GetNumCoin(idGold, gold, true, true, mob.IsBoss, mob.IsRare));

        m_Mob++;
        if (m_Mob > NumMob)
        {
            m_Mob = 1;
            m_Stage++;
        }
        PlayerPrefs.SetInt(KeyStage, m_Stage);
        PlayerPrefs.SetInt(KeyMob, m_Mob);

        posMob.gameObject.SetActive(false);
        StartCoroutine(NextMob());
    }

    IEnumerator NextMob()
    {
        yield return new WaitForSeconds(TimeNextMob);
        NewMob();
    }

    public Transform GetMobAtkPoin(int type)
    {
        return posMob;
    }

    public void SetDoubleCoin(bool isDouble)
    {
        isDoubleCoin = isDouble;
    }

    void UpdateUI()
    {
        lbStage.text = string.Format("Stage {0} - {1}/{2}", m_Stage, m_Mob, NumMob);
        if (m_Data == null)
        {
            return;
        }
        lbHp.text = string.Format("{0}/{1}{2}", Carry.Convert(m_Data.Hp), Carry.Convert(m_Data.HpMax), m_Data.IsBoss ? " BOSS" : m_Data.IsRare ? " RARE" : string.Empty);
        gaugeHp.fillAmount = (float)(m_Data.Hp / m_Data.HpMax);
    }
}
