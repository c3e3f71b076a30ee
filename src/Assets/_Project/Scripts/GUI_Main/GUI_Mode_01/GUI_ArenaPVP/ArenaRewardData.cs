/*
 * Holds one arena reward row parsed from 13 string fields. Columns 0 to 3 give id, category,
 * required ranking and the up category; the remaining ten hold three effects, each as a type, an
 * id and a base value.
 */
using System.Globalization;

public class ArenaRewardData  {

    public int Id
    {
        get;
        set;
    }

    public int Category
    {
        get;
        set;
    }

    public int RequireRanking
    {
        get;
        set;
    }

    public int UpCategory
    {
        get;
        set;
    }

    public int Effect1_Type
    {
        get;
        set;
    }

    public int Effect1_Id
    {
        get;
        set;
    }

    public float Effect1_Base
    {
        get;
        set;
    }

    public int Effect2_Type
    {
        get;
        set;
    }

    public int Effect2_Id
    {
        get;
        set;
    }

    public float Effect2_Base
    {
        get;
        set;
    }

    public int Effect3_Type
    {
        get;
        set;
    }

    public int Effect3_Id
    {
        get;
        set;
    }

    public float Effect3_Base
    {
        get;
        set;
    }

    public ArenaRewardData(string[] item)
    {
        Id = int.Parse(item[0]);
        Category = int.Parse(item[1]);
        RequireRanking = int.Parse(item[2]);
        UpCategory = int.Parse(item[3]);

        // Each effect takes three columns in order type, id and base: 4-6, 7-9 and 10-12; the base
        // is parsed with invariant culture.
        Effect1_Type = int.Parse(item[4]);
        Effect1_Id = int.Parse(item[5]);
        Effect1_Base = float.Parse(item[6], CultureInfo.InvariantCulture);

        Effect2_Type = int.Parse(item[7]);
        Effect2_Id = int.Parse(item[8]);
        Effect2_Base = float.Parse(item[9], CultureInfo.InvariantCulture);

        Effect3_Type = int.Parse(item[10]);
        Effect3_Id = int.Parse(item[11]);
        Effect3_Base = float.Parse(item[12], CultureInfo.InvariantCulture);
    }
}
