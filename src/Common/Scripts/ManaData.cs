/// <summary>
/// Holds a mana pool capped at 50 per skill, so 3 skills give 150, and a recovery rate of 1 plus
/// effect 601.
/// </summary>
public class ManaData
{
    const float ManaPerSkill = 50;

    public float ManaValue { get; set; }
    public float ManaMax { get; set; }
    // points a minute
    public float ManaRecoveryFinal { get; set; }

    public void CalManaMax(int numSkill)
    {
        ManaMax = ManaPerSkill * numSkill;
    }

    public void CalManaRecovery()
    {
        ManaRecoveryFinal = 1 + EffectManager.Instance.GetEffectData(601, 0).EffectValue;
    }
}
