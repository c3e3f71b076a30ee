/*
 * Builds a hero equipment record from one split CSV row of eight columns. Column 2 becomes the
 * slot type, and the effect's display word is looked up in the STATUS word group by effect type
 * and target.
 */
using System.Globalization;

public enum EquipType
{
    WEAPON = 1,
    ARMOR,
    HELMET
}

public class EquipHeroData
{
    public EquipHeroData(string[] item)
    {
        Id = int.Parse(item[0]);
        IdCsv = int.Parse(item[1]);
        // The cast does not check the value, so a number outside 1 to 3 gives an EquipType with no
        // named member.
        EquipType = (EquipType)int.Parse(item[2]);
        Rank = int.Parse(item[3]);
        WordName = WordManager.GetWordById(int.Parse(item[4]));
        EffectType = int.Parse(item[5]);
        EffectTarget = int.Parse(item[6]);
        EffectFinal = float.Parse(item[7], CultureInfo.InvariantCulture);
        // This runs last because it reads EffectType and EffectTarget, which are set above.
        WordEffectName = WordManager.GetWord((int)WORD_TYPE.STATUS, EffectType, EffectTarget);
    }

    public int Id { get; set; }
    // id of its look in mst_EquipImage
    public int IdCsv { get; set; }
    public EquipType EquipType { get; set; }
    public int Rank { get; set; }
    public Word WordName { get; set; }
    public Word WordEffectName { get; set; }
    public int EffectType { get; set; }
    public int EffectTarget { get; set; }
    public float EffectFinal { get; set; }
}
