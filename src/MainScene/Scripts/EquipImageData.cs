/// <summary>
/// Parses one row of split text into five integer ids, in column order; a non-numeric field or a
/// short row throws.
/// </summary>
public class EquipImageData
{
    public EquipImageData(string[] item)
    {
        ID = int.Parse(item[0]);
        Weapon = int.Parse(item[1]);
        Body = int.Parse(item[2]);
        Head = int.Parse(item[3]);
        Head1 = int.Parse(item[4]);
    }

    public int ID { get; set; }
    public int Weapon { get; set; }
    public int Body { get; set; }
    public int Head { get; set; }
    // back hat, 0 = none
    public int Head1 { get; set; }
}
