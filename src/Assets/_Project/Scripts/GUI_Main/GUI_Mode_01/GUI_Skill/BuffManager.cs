/*
 * Holds the buff table from CSV/mst_Buff, where each buff has a level threshold, and turns buffs
 * on as levels rise. Hero buffs (type 1) and common buffs (type 2) apply by level, while personal
 * buffs (type 3) belong to the character named by TargetId. The two UpdateBuff methods push every
 * buff whose threshold a level-up crosses into EffectManager, then post UPDATE_EFFECT once if
 * anything changed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static BuffManager instance = null;

    public static BuffManager Instance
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

    const int TypeHero = 1;
    const int TypeCommon = 2;
    const int TypePersonal = 3;

    BuffData[] buffDatas;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Each buff's effect word is looked up at load by the STATUS type, its effect type and its
    /// effect id, so WordManager loads its own table here if it has not already done so.
    /// </summary>
    void LoadCsv()
    {
        TextAsset file = Resources.Load("CSV/mst_Buff") as TextAsset;
        string[] data = file.text.Split(new char[] { '\n' });
        buffDatas = new BuffData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            BuffData buff = new BuffData(row);
            buff.WordEffect = WordManager.GetWord((int)WORD_TYPE.STATUS, buff.EffectType, buff.EffectId);
            buffDatas[i - 1] = buff;
        }
    }

    /// <summary>
    /// Keeps the lowest threshold strictly above lv. With thresholds 10, 25 and 50, lv 10 gives 25
    /// and lv 50 gives null.
    /// </summary>
    BuffData GetNextBuff(int type, int lv)
    {
        BuffData next = null;
        for (int i = 0; i < buffDatas.Length; i++)
        {
            BuffData buff = buffDatas[i];
            if (buff.Type == type && buff.ConditionLv > lv && (next == null || buff.ConditionLv < next.ConditionLv))
            {
                next = buff;
            }
        }
        return next;
    }

    /// <summary>
    /// Keeps the highest threshold at or below lv. With thresholds 10, 25 and 50, lv 30 gives 25
    /// and lv 5 gives null.
    /// </summary>
    BuffData GetPreBuff(int type, int lv)
    {
        BuffData pre = null;
        for (int i = 0; i < buffDatas.Length; i++)
        {
            BuffData buff = buffDatas[i];
            if (buff.Type == type && buff.ConditionLv <= lv && (pre == null || buff.ConditionLv > pre.ConditionLv))
            {
                pre = buff;
            }
        }
        return pre;
    }

    public BuffData GetNextBuffHero(int lv)
    {
        return GetNextBuff(TypeHero, lv);
    }

    public BuffData GetPreBuffHero(int lv)
    {
        return GetPreBuff(TypeHero, lv);
    }

    public BuffData GetNextBuffCommon(int lv)
    {
        return GetNextBuff(TypeCommon, lv);
    }

    public BuffData GetPreBuffCommon(int lv)
    {
        return GetPreBuff(TypeCommon, lv);
    }

    /// <summary>
    /// Builds a new list on every call, in table order.
    /// </summary>
    public List<BuffData> GetBuffPersonal(int id)
    {
        List<BuffData> lst = new List<BuffData>();
        for (int i = 0; i < buffDatas.Length; i++)
        {
            if (buffDatas[i].Type == TypePersonal && buffDatas[i].TargetId == id)
            {
                lst.Add(buffDatas[i]);
            }
        }
        return lst;
    }

    /// <summary>
    /// The range excludes lvCurrent and includes lvNext, so each buff applies once, when its
    /// threshold is first reached. For example, going from 9 to 12 applies thresholds 10 to 12 but
    /// not 9.
    /// </summary>
    public void UpdateBuffHeroEffect(int lvCurrent, int lvNext)
    {
        bool isUpdate = false;
        for (int i = 0; i < buffDatas.Length; i++)
        {
            BuffData buff = buffDatas[i];
            if (buff.Type == TypeHero && lvCurrent < buff.ConditionLv && buff.ConditionLv <= lvNext)
            {
                buff.IsUnlock = true;
                EffectManager.Instance.UpdateEffect(buff.EffectType, buff.EffectId, buff.EffectBase);
                isUpdate = true;
            }
        }
        if (isUpdate)
        {
            EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_EFFECT, this);
        }
    }

    /// <summary>
    /// Common buffs use the character's Id as the effect target, while personal buffs use their own
    /// EffectId and are marked unlocked. Both use the same crossed-threshold range and share the
    /// single event at the end.
    /// </summary>
    public void UpdateBuffCommonEffect(CharacterData character, int lvCurrent, int lvNext)
    {
        bool isUpdate = false;
        for (int i = 0; i < buffDatas.Length; i++)
        {
            BuffData buff = buffDatas[i];
            if (buff.Type == TypeCommon && lvCurrent < buff.ConditionLv && buff.ConditionLv <= lvNext)
            {
                EffectManager.Instance.UpdateEffect(buff.EffectType, character.Id, buff.EffectBase);
                isUpdate = true;
            }
        }
        for (int i = 0; i < character.BuffPersonal.Count; i++)
        {
            BuffData buff = character.BuffPersonal[i];
            if (lvCurrent < buff.ConditionLv && buff.ConditionLv <= lvNext)
            {
                buff.IsUnlock = true;
                EffectManager.Instance.UpdateEffect(buff.EffectType, buff.EffectId, buff.EffectBase);
                isUpdate = true;
            }
        }
        if (isUpdate)
        {
            EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_EFFECT, this);
        }
    }

    // how much the hero's buffs (added up in the damage effect) grow from one level to the other
    public float GetValueUpHeroBuff(int lvCurrent, int lvNext)
    {
        float valueCurrent = 1;
        float valueNext = 1;
        for (int i = 0; i < buffDatas.Length; i++)
        {
            BuffData buff = buffDatas[i];
            if (buff.Type == TypeHero && buff.ConditionLv <= lvCurrent)
            {
                valueCurrent += buff.EffectBase;
            }
            if (buff.Type == TypeHero && buff.ConditionLv <= lvNext)
            {
                valueNext += buff.EffectBase;
            }
        }
        // Both sums start at 1. For example, with buffs of 0.5 at level 10 and 1 at level 20,
        // going from 15 to 25 gives 2.5 / 1.5 ≈ 1.67.
        return valueNext / valueCurrent;
    }
}
