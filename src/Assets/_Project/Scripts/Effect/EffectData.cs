/*
 * A stackable bonus parsed from a five-column CSV row: EffectValue starts at ValueBase, CalValue
 * and RemoveValue add or subtract amounts, and OnReset returns it to the base.
 */
using System.Globalization;

public class EffectData
{
    public EffectData(string[] item)
    {
        Id = int.Parse(item[0]);
        TargetId = int.Parse(item[1]);
        EffectType = int.Parse(item[2]);
        ValueBase = float.Parse(item[3], CultureInfo.InvariantCulture);
        // Kept as raw text; nothing here interprets it.
        ConvertText = item[4];
        EffectValue = ValueBase;
    }

    public int Id { get; set; }
    public int TargetId { get; set; }
    public int EffectType { get; set; }
    public float ValueBase { get; set; }
    public float EffectValue { get; set; }
    public string ConvertText { get; set; }

    public void CalValue(float value)
    {
        EffectValue += value;
    }

    public void RemoveValue(float value)
    {
        EffectValue -= value;
    }

    public void OnReset()
    {
        EffectValue = ValueBase;
    }
}
