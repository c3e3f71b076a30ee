/*
 * One effect line of an equipment item, parsed from a four-column CSV row: the item id, the effect
 * type and target, and the effect's value.
 */
using System.Globalization;

public class EquipOption
{
    public EquipOption(string[] item)
    {
        EquipId = int.Parse(item[0]);
        EffectType = int.Parse(item[1]);
        EffectTarget = int.Parse(item[2]);
        EffectFinal = float.Parse(item[3], CultureInfo.InvariantCulture);
    }

    public int EquipId { get; set; }
    public int EffectType { get; set; }
    public int EffectTarget { get; set; }
    public float EffectFinal { get; set; }
}
