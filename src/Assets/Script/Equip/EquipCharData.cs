/*
 * Turns one split CSV row into a character equipment record: columns 0 to 5 are read in fixed
 * order, and both word ids are resolved when the row is built.
 */
using System.Globalization;

public class EquipCharData
{
    public EquipCharData(string[] item)
    {
        Id = int.Parse(item[0]);
        TargetId = int.Parse(item[1]);
        WordName = WordManager.GetWordById(int.Parse(item[2]));
        WordEffect = WordManager.GetWordById(int.Parse(item[3]));
        // Invariant culture makes "1.5" parse the same on any device locale.
        EffectFinal = float.Parse(item[4], CultureInfo.InvariantCulture);
        Level = int.Parse(item[5]);
    }

    public int Id { get; set; }
    // the character's id
    public int TargetId { get; set; }
    public int Level { get; set; }
    public Word WordName { get; set; }
    public Word WordEffect { get; set; }
    public float EffectFinal { get; set; }
}
