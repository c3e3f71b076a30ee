/*
 * A quest parsed from a six-column CSV row. CalCondition must run before ConditionFinal,
 * ValueCurrent or EffectFinal are used, because only it rolls the goal, clears progress and scales
 * the reward.
 */
using UnityEngine;
using System.Globalization;

public enum QUEST_TYPE
{
    Unlock_XXX_Characters = 1,
    Kill_xxxx_Mobs,
    Kill_xxxx_Mob_Boss,
    Kill_xxxx_Mob_Rare,
    Kill_xxxx_Mob_Normal
}

public class QuestData
{
    // a new target is the base times 1 to MaxTimes
    const int MaxTimes = 3;

    public QuestData(string[] item)
    {
        Id = int.Parse(item[0]);
        ConditionType = int.Parse(item[1]);
        ConditionBase = double.Parse(item[2], CultureInfo.InvariantCulture);
        EffectId = int.Parse(item[3]);
        EffectBase = double.Parse(item[4], CultureInfo.InvariantCulture);
        WordName = WordManager.GetWordById(int.Parse(item[5]));
    }

    public int Id { get; set; }
    public int ConditionType { get; set; }
    public double ConditionBase { get; set; }
    public double ConditionFinal { get; set; }
    public double ValueCurrent { get; set; }
    // the reward, of resource EffectId
    public int EffectId { get; set; }
    public double EffectBase { get; set; }
    public double EffectFinal { get; set; }
    public Word WordName { get; set; }

    public void CalCondition()
    {
        // Unity's integer Random.Range leaves out its upper bound, so the + 1 lets the roll reach
        // MaxTimes.
        ConditionFinal = ConditionBase * Random.Range(1, MaxTimes + 1);
        ValueCurrent = 0;
        CalEffectFinal();
    }

    public void CalEffectFinal()
    {
        // The reward grows with the roll: EffectBase 50 and ConditionBase 10 rolled to 30 give
        // 150. A ConditionBase of 0 gives 0/0, which is NaN.
        EffectFinal = EffectBase * ConditionFinal / ConditionBase;
    }
}
