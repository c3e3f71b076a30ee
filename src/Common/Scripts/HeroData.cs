/*
 * Tracks one hero's level and the values derived from it. LevelUp is 1, 10 or 100, set by
 * Common.m_Buy, and it drives both the attack gain and the purchase cost. Effect values come from
 * EffectManager with variant 0. The Cal methods only store their results, so the properties stay
 * stale until they are called again.
 */
using System;

public class HeroData
{
    const double CostBase = 5;
    const double CostUp = 1.08;

    public int Lv { get; set; }

    public int LevelUp
    {
        get
        {
            return Common.m_Buy == TYPE_BUY.X100 ? 100 : Common.m_Buy == TYPE_BUY.X10 ? 10 : 1;
        }
    }

    public double AtkFinal { get; set; }
    public double AtkUp { get; set; }
    public double CostFinal { get; set; }
    public float CritRateFinal { get; set; }
    public float CritEffectFinal { get; set; }
    public BuffData BuffNext { get; set; }
    public BuffData BuffPre { get; set; }

    float GetEffectValue(int id)
    {
        return EffectManager.Instance.GetEffectData(id, 0).EffectValue;
    }

    double GetAtk(int lv)
    {
        return lv * (1 + GetEffectValue(201)) * GetEffectValue(301);
    }

    public void CalAtk()
    {
        AtkFinal = GetAtk(Lv);
        AtkUp = GetAtk(Lv + LevelUp) - AtkFinal;
    }

    public void CalCost()
    {
        CostFinal = 0;
        for (int i = 0; i < LevelUp; i++)
        {
            // Each level is priced and rounded on its own and then summed. At Lv 0 with LevelUp
            // 10, the total is 5+5+6+6+7+7+8+9+9+10 = 72.
            CostFinal += Math.Round(CostBase * Math.Pow(CostUp, Lv + i));
        }
    }

    public void CalCritRate()
    {
        CritRateFinal = GetEffectValue(501);
    }

    public void CalCritEffect()
    {
        CritEffectFinal = GetEffectValue(502);
    }
}
