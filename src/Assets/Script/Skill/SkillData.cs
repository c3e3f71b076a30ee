/*
 * A skill parsed from a nine-column CSV row. Level is not read from the row, so it must be set
 * before CalData, which derives the cost, mana and effect for that level.
 */
using System;
using System.Globalization;

public class SkillData
{
    const double CostUp = 2;

    public SkillData(string[] item)
    {
        Id = int.Parse(item[0]);
        WordName = WordManager.GetWordById(int.Parse(item[1]));
        WordEffect = WordManager.GetWordById(int.Parse(item[2]));
        UnlockLv = int.Parse(item[3]);
        CostBase = double.Parse(item[4], CultureInfo.InvariantCulture);
        ManaBase = float.Parse(item[5], CultureInfo.InvariantCulture);
        EffectBase = float.Parse(item[6], CultureInfo.InvariantCulture);
        EffectUp = float.Parse(item[7], CultureInfo.InvariantCulture);
        Duration = float.Parse(item[8], CultureInfo.InvariantCulture);
    }

    public int Id { get; set; }
    public Word WordName { get; set; }
    public Word WordEffect { get; set; }
    public int UnlockLv { get; set; }
    public int Level { get; set; }
    public double CostBase { get; set; }
    public double CostFinal { get; set; }
    public float ManaBase { get; set; }
    public float ManaFinal { get; set; }
    public float EffectBase { get; set; }
    public float EffectUp { get; set; }
    public float EffectFinal { get; set; }
    public float Duration { get; set; }

    public void CalData()
    {
        // The cost doubles with each level: CostBase 100 at Level 3 gives 800, and Level 0 gives
        // the base.
        CostFinal = CostBase * Math.Pow(CostUp, Level);
        ManaFinal = ManaBase;
        // The first level uses EffectBase alone: base 10 with step 2 gives 16 at Level 4, and
        // Level 0 also gives 10.
        EffectFinal = EffectBase + EffectUp * Math.Max(Level - 1, 0);
    }
}
