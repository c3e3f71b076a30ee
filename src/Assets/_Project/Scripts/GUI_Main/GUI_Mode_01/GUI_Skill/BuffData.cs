/*
 * Holds one buff row parsed from seven CSV fields, plus unlock state, cost and display words that
 * the constructor does not fill.
 */
using System;
using System.Globalization;

public class BuffData
{
    public BuffData(string[] item)
    {

        Id = int.Parse(item[0]);
        Type = int.Parse(item[1]);

        TargetId = int.Parse(item[2]);

        EffectType = int.Parse(item[3]);
        EffectId = int.Parse(item[4]);

        EffectBase = float.Parse(item[5], CultureInfo.InvariantCulture);

        ConditionLv = int.Parse(item[6]);
    }


    public int Id
    {
        get;
        set;
    }

    public int Type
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

    public int TargetId
    {
        get;
        set;
    }

    public float EffectBase
    {
        get;
        set;
    }

    public int ConditionLv
    {
        get;
        set;
    }

    /// <summary>
    /// Left at false, 0 and null by the constructor; IsUnlock, Cost, WordEffect and WordName must
    /// be set afterwards.
    /// </summary>
    public bool IsUnlock
    {
        get;
        set;
    }

    public double Cost
    {
        get;
        set;
    }

    public Word WordEffect
    {
        get;
        set;
    }

    public Word WordName
    {
        get;
        set;
    }


}
