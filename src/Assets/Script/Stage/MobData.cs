/*
 * Builds one mob's stats from its stage and place. HP and gold grow by a fixed factor per stage.
 * The last mob is a boss with five times both values, and any other mob has a one-in-ten chance to
 * be rare, with triple gold.
 */
using System;

public class MobData
{
    const double HpBase = 10;
    const double HpUp = 1.2;
    const double GoldBase = 4;
    const double GoldUp = 1.15;
    const double BossHp = 5;
    const double BossGold = 5;
    const double RareGold = 3;
    const int RareChance = 10;

    // number: the mob's place in its stage, 1 to NumMob; the last one is the boss
    public MobData(int stage, int number, int numMob)
    {
        IsBoss = number == numMob;
        IsRare = !IsBoss && UnityEngine.Random.Range(0, RareChance) == 0;
        // Example: a normal stage-3 mob gets 10 × 1.2² = 14.4, which rounds to 14 HP, and the
        // stage-3 boss gets 72.
        HpMax = Math.Round(HpBase * Math.Pow(HpUp, stage - 1) * (IsBoss ? BossHp : 1));
        Hp = HpMax;
        Gold = Math.Round(GoldBase * Math.Pow(GoldUp, stage - 1) * (IsBoss ? BossGold : IsRare ? RareGold : 1));
    }

    public double Hp { get; set; }
    public double HpMax { get; set; }
    public double Gold { get; set; }
    public bool IsBoss { get; set; }
    public bool IsRare { get; set; }
}
