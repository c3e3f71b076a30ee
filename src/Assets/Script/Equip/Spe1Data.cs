/// <summary>
/// Holds one Spe1 entry: its Id, Word values for its name and its two effects, and the final number
/// for each effect.
/// </summary>
public class Spe1Data
{
    public int Id { get; set; }
    public Word WordName { get; set; }
    public Word WordEf1 { get; set; }
    public Word WordEf2 { get; set; }
    public float Effect1Final { get; set; }
    public float Effect2Final { get; set; }
}
