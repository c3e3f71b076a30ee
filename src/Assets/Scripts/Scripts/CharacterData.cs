/*
 * A character parsed from a six-column CSV row. GetEffect must run before CalAtk, which multiplies
 * base attack and level by four effect values cached from EffectManager. CalCost prices the next
 * one, ten or hundred levels, as chosen by the buy mode in Common.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class CharacterData
{
    const double CostUp = 1.1;

    public CharacterData(string[] item)
    {
        Id = int.Parse(item[0]);
        Type = int.Parse(item[1]);
        WordName = WordManager.GetWordById(int.Parse(item[2]));
        AtkBase = double.Parse(item[3], CultureInfo.InvariantCulture);
        AtkSpdBase = float.Parse(item[4], CultureInfo.InvariantCulture);
        CostBase = double.Parse(item[5], CultureInfo.InvariantCulture);
    }

    public int Id { get; set; }
    // 1 melee: hits directly; the others shoot a projectile
    public int Type { get; set; }
    public Word WordName { get; set; }
    public int Lv { get; set; }
    public bool HasUnlock { get; set; }

    public int LevelUp
    {
        get
        {
            return Common.m_Buy == TYPE_BUY.X100 ? 100 : Common.m_Buy == TYPE_BUY.X10 ? 10 : 1;
        }
    }

    public double AtkBase { get; set; }
    // damage per second
    public double AtkFinal { get; set; }
    // seconds between two attacks
    public float AtkSpdBase { get; set; }
    public float AtkSpdFinal { get; set; }
    public double CostBase { get; set; }
    public double CostFinal { get; set; }

    public List<BuffData> BuffPersonal { get; set; }
    public BuffData BuffNext { get; set; }
    public BuffData BuffPre { get; set; }

    /// <summary>
    /// Set only by GetEffect; CalAtk reads all four.
    /// </summary>
    EffectData m_EfAll;
    EffectData m_EfChar;
    EffectData m_EfType;
    EffectData m_EfOwn;

    public void GetEffect()
    {
        m_EfAll = EffectManager.Instance.GetEffectData(201, 0);
        m_EfChar = EffectManager.Instance.GetEffectData(401, 0);
        m_EfType = EffectManager.Instance.GetEffectData(411, Type);
        m_EfOwn = EffectManager.Instance.GetEffectData(402, Id);
    }

    public void CalAtk()
    {
        // The all-damage value is added to 1, while the other three are plain factors: AtkBase 2
        // at Lv 10, with the all value at 0 and the rest at 1, gives 20. Lv 0 gives 0.
        AtkFinal = AtkBase * Lv * (1 + m_EfAll.EffectValue) * m_EfChar.EffectValue * m_EfType.EffectValue * m_EfOwn.EffectValue;
    }

    public void CalAkSpd()
    {
        AtkSpdFinal = AtkSpdBase;
    }

    public void CalCost()
    {
        CostFinal = 0;
        for (int i = 0; i < LevelUp; i++)
        {
            // Each level is priced at its own level and rounded before it is added: CostBase 10 at
            // Lv 2 in single-buy mode costs round(12.1), which is 12.
            CostFinal += Math.Round(CostBase * Math.Pow(CostUp, Lv + i));
        }
    }
}
