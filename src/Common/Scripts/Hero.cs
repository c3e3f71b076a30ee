/*
 * Keeps the player hero's level-based combat stats and passes taps, skills and equipment changes
 * to its Spine view and shadow clone. Awake creates the HeroData and publishes the static
 * instance. Start subscribes to effect and reset events, restores the saved level and applies
 * level buffs, then recalculates attack, cost, crit effect and crit rate. Level-ups, effect
 * updates and resets all rerun that same four-call recalculation and then post UPDATE_HERO_DATA
 * with the data object so listeners can refresh. Attacks and skills read AtkFinal and the crit
 * values from this one HeroData, which the shadow clone also receives.
 */
using UnityEngine;

using System.Collections;
using System;

public class Hero : MonoBehaviour, IListener
{
    public HeroSpine m_HeroSpine;
    public HeroShadow m_Shadow;

    private HeroData m_HeroData;

    /// <summary>
    /// PlayerPrefs key for the saved level; LoadHeroLv and SaveHeroLv must use the same key.
    /// </summary>
    string KeyHeroLv = "HeroLv";

    # region SINGLETON PATTERN

    private static Hero instance = null;

    public static Hero Instance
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

    // Use this for initialization
    void Awake()
    {
        // Set in Awake so scripts that read Hero.Instance in their Start find it already assigned.
        instance = this;

        m_HeroData = new HeroData();
    }

    void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_EFFECT, this);
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);

        m_HeroSpine.SetSkin("EF2");

        LoadHeroLv();

        // Passes 0 as the previous level, so BuffManager gets the range from 0 up to the loaded
        // level before the Cal methods run.
        UpdateBuff(0, m_HeroData.Lv);

        m_HeroData.CalAtk();
        m_HeroData.CalCost();
        m_HeroData.CalCritEffect();
        m_HeroData.CalCritRate();
    }

    public void SetFly(bool fly)
    {
        m_HeroSpine.SetFly(fly);
    }

    void LoadHeroLv()
    {
        if (PlayerPrefs.HasKey(KeyHeroLv))
        {
            // With no saved key the hero starts at level 1.
            m_HeroData.Lv = PlayerPrefs.GetInt(KeyHeroLv);
        }
        else
        {
            m_HeroData.Lv = 1;
        }
    }

    void SaveHeroLv()
    {
        PlayerPrefs.SetInt(KeyHeroLv, m_HeroData.Lv);
    }

    public HeroData GetHeroData()
    {
        return m_HeroData;
    }

    /// <summary>
    /// 英雄升级
    /// </summary>
    public void LvUp()
    {
        // The price is read before the level changes, because CalCost below recomputes CostFinal
        // for the new level.
        double cost = m_HeroData.CostFinal;

        int lvPre = m_HeroData.Lv;
        // LevelUp is the step size, so level 10 with a LevelUp of 10 becomes level 20.
        m_HeroData.Lv += m_HeroData.LevelUp;
        m_HeroData.CalAtk();
        m_HeroData.CalCost();
        m_HeroData.CalCritEffect();
        m_HeroData.CalCritRate();

        SaveHeroLv();

        UpdateBuff(lvPre, m_HeroData.Lv);

        // A negative amount deducts the price captured before the level changed.
        ResourceManager.Instance.UpdateResourceValue(TypeResource.MONEY, -cost);

        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_HERO_DATA, this, m_HeroData);

        StatsManager.Instance.UpdateHeroData(m_HeroData);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch (Event_Type)
        {
            // Effect changes recompute stats without touching the level or saving.
            case EVENT_TYPE.UPDATE_EFFECT:
                m_HeroData.CalAtk();
                m_HeroData.CalCost();
                m_HeroData.CalCritEffect();
                m_HeroData.CalCritRate();

                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_HERO_DATA, this, m_HeroData);

                StatsManager.Instance.UpdateHeroData(m_HeroData);
                break;
            case EVENT_TYPE.RESET_GAME:
                OnNewReset();
                break;
        }
    }

    void OnNewReset()
    {
        // A reset returns to level 1 and reapplies buffs from 0, then saves so the reset level
        // persists.
        m_HeroData.Lv = 1;

        UpdateBuff(0, m_HeroData.Lv);

        m_HeroData.CalAtk();
        m_HeroData.CalCost();
        m_HeroData.CalCritEffect();
        m_HeroData.CalCritRate();

        SaveHeroLv();

        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_HERO_DATA, this, m_HeroData);
    }

    void UpdateBuff(int lvCurrent, int lvNext)
    {
        // BuffNext and BuffPre are both looked up by the new level; lvCurrent goes only to
        // UpdateBuffHeroEffect.
        m_HeroData.BuffNext = BuffManager.Instance.GetNextBuffHero(lvNext);

        m_HeroData.BuffPre = BuffManager.Instance.GetPreBuffHero(lvNext);

        BuffManager.Instance.UpdateBuffHeroEffect(lvCurrent, lvNext);
    }

    /// <summary>
    /// Thay đổi trang bị cho nhân vật
    /// </summary>
    /// <param name="equip"></param>
    public void SetEquip(EquipHeroData equip)
    {
        // Each equipment type maps to one Spine slot; a type not listed here changes nothing.
        if (equip.EquipType == EquipType.WEAPON)
        {
            m_HeroSpine.SetWeapon(equip.IdCsv);
        }
        if (equip.EquipType == EquipType.ARMOR)
        {
            m_HeroSpine.SetBody(equip.IdCsv);
        }
        if (equip.EquipType == EquipType.HELMET)
        {
            m_HeroSpine.SetHead(equip.IdCsv);
        }
    }

    public string[] GetBody()
    {
        return m_HeroSpine.GetBody();
    }

    public string GetWeapon()
    {
        return m_HeroSpine.GetWeapon();
    }

    public string[] GetHead()
    {
        return m_HeroSpine.GetHead();
    }

    /// <summary>
    /// active skill atk
    /// </summary>
    public void Attack()
    {
        if (StageManager.Instance.IsCanTap)
        {
            float critValue = 1f;

            // Random.Range with ints returns 0 to 99, so a CritRateFinal of 0.25 gives random < 25
            // on 25 of 100 values, a 25% crit chance.
            int random = UnityEngine.Random.Range(0, 100);
            if (random < m_HeroData.CritRateFinal * 100)
            {
                critValue = m_HeroData.CritEffectFinal;

                //get criti
                StatsManager.Instance.GetCriticalHit();
            }

            double atk = m_HeroData.AtkFinal * critValue;

            StageManager.Instance.Attack(atk, true);
        }

        // Sound tap
        SoundScripts.Instance.PlaySoundTap();

        m_HeroSpine.PlayAtkSpine();
    }

    public void ActiveSkill1(float value)
    {
        double dmg = m_HeroData.AtkFinal * value;
        // The damage is fixed now, so stat changes during the 1.8 second wait do not affect it.
        StartCoroutine(Active1(dmg));
        m_HeroSpine.PlaySkill1();
    }

    IEnumerator Active1(double dmg)
    {
        yield return new WaitForSeconds(1.8f);
        StageManager.Instance.Attack(dmg, true);
    }

    public void Clone(SkillData skill, bool active)
    {
        m_Shadow.Active(skill, m_HeroData, active);
    }

    public void ActiveSkill3(bool isActive)
    {
        if (isActive)
        {
            // EF1 is shown while the skill is active, and EF2 (also set in Start) otherwise.
            m_HeroSpine.SetSkin("EF1");
        }
        else
        {
            m_HeroSpine.SetSkin("EF2");
        }
    }
}
