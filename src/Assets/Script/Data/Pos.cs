using UnityEngine;
using System.Globalization;

/// <summary>
/// Singleton holding the rows of mst_pos. The first instance survives scene loads and loads the
/// table; later copies destroy themselves.
/// </summary>
public class PosManager : MonoBehaviour
{
    private static PosManager instance = null;

    public static PosManager Instance
    {
        get { return PosManager.instance; }
        set { }
    }
    Pos[] pos;
    // Start is called before the first frame update
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    void LoadCsv()
    {
        // tải text file từ thư mục resource lên, văn bản lưu trữ ở obj này
        TextAsset file = Resources.Load("CSV/mst_pos") as TextAsset;
        // tách các dòng bằng dấu /n
        string[] data = file.text.Split(new char[] { '\n' });
        // "so_dong" - 1 = so luong pos can chuyen
        pos = new Pos[data.Length - 1];
        // dung vong lap for de doc cac dong theo data
        for (int i = 1; i < data.Length; i++)
        {
            // tách các ô bằng dấu ,
            string[] row = data[i].Split(new char[] { ',' });
            pos[i - 1] = new Pos(row);
        }
    }
    /// <summary>
    /// Linear search by Id. Returns null when no row matches.
    /// </summary>
    public Pos GetPos(int id)
    {
        for (int i = 0; i < pos.Length; i++)
        {
            if (pos[i].Id == id)
            {
                return pos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike GetPos, an unknown id yields Vector2.zero here, the same value a real (0,0) row would
    /// give.
    /// </summary>
    public Vector2 GetPosVector2(int id)
    {
        for (int i = 0; i < pos.Length; i++)
        {
            if (pos[i].Id == id)
            {
                return new Vector2( pos[i].X,pos[i].Y);
            }
        }
        return Vector2.zero;
    }
}
public class Pos
{
    /// <summary>
    /// Columns are Id, X, Y. X and Y parse with the invariant culture, so "1.5" reads the same
    /// under any device locale.
    /// </summary>
    public Pos(string[] item)
    {
        Id = int.Parse(item[0]);
        X = float.Parse(item[1], CultureInfo.InvariantCulture);
        Y = float.Parse(item[2], CultureInfo.InvariantCulture);
    }
    public int Id { get; set; }
    public float X { get; set; }
    public float Y { get; set; }

}
