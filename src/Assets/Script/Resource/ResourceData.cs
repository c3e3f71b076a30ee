/*
 * A player resource parsed from a three-column CSV row: its id, the word id of its name, and the
 * amount held, which is read as a double in invariant culture.
 */
using System.Globalization;

public enum RESOURCE_TYPE
{
    GOLD = 1,
    GEM = 2,
    RELIC = 3
}

public enum TypeResource
{
    MONEY = 1
}

public class ResourceData
{
    public ResourceData(string[] item)
    {
        Id = int.Parse(item[0]);
        WordName = WordManager.GetWordById(int.Parse(item[1]));
        ValueCurrent = double.Parse(item[2], CultureInfo.InvariantCulture);
    }

    public int Id { get; set; }
    public double ValueCurrent { get; set; }
    public Word WordName { get; set; }
}
