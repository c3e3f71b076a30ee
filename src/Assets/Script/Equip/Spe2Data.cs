/// <summary>
/// Holds one Spe2 entry: Id, rank, level, Word values for its name and effect, and the effect's
/// final number.
/// </summary>
public class Spe2Data
{
    public int Id { get; set; }
    public int Rank { get; set; }
    public int Level { get; set; }
    public Word WordName { get; set; }
    public Word WordEffect { get; set; }
    public float EffectFinal { get; set; }
}
