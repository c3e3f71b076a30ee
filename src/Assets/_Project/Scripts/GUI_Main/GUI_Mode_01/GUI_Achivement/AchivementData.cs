/*
 * Holds one achievement row parsed from a string array of CSV fields.
 */
using System.Globalization;

public class AchivementData  {

    public int Id
    {
        get;
        set;
    }

    public int EffectType
    {
        get;
        set;
    }

    public int EffectId
    {
        get;
        set;
    }

    public int EffectBase
    {
        get;
        set;
    }

    public int ConditionId
    {
        get;
        set;
    }

    public double ConditionBase
    {
        get;
        set;
    }

    public int IsComplete
    {
        get;
        set;
    }

    public AchivementData(string[] item)
    {
        Id = int.Parse(item[0]);
        EffectType = int.Parse(item[1]);
        EffectId = int.Parse(item[2]);
        EffectBase = int.Parse(item[3]);
        ConditionId = int.Parse(item[4]);
        // Invariant culture reads "." as the decimal point whatever the device locale; the int
        // fields use the current culture.
        ConditionBase = double.Parse(item[5], CultureInfo.InvariantCulture);
        // Every row starts as not complete.
        IsComplete = 0;
    }
}
