using UnityEngine;

public class EquipCharData
{
    public EquipCharData(string[] item)
    {
        Id = int.Parse(item[0]);
        TargetId = int.Parse(item[1]);
        WordName = WordManager.GetWordById(int.Parse(item[2]));
        WordEffect = WordManager.GetWordById(int.Parse(item[3]));
        EffectFinal = float.Parse(item[4]);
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

public class EquipCharManager : MonoBehaviour
{
    private static EquipCharManager instance = null;
    public static EquipCharManager Instance
    {
        get { return instance; }
        set { }
    }
    EquipCharData[] equipDatas;
    Sprite[] spriteIcons;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
            LoadIcon();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    void LoadCsv()
    {
        TextAsset asset = Resources.Load("CSV/mst_EquipChar") as TextAsset;
        string[] data = asset.text.Split('\n');
        equipDatas = new EquipCharData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(',');
            equipDatas[i - 1] = new EquipCharData(row);
        }
    }
    void LoadIcon()
    {
        spriteIcons = Resources.LoadAll<Sprite>("Ico_EquipChar");
    }
    public Sprite GetIcon(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_equipchar_{0}", id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
    public EquipCharData[] GetAllEquipChar()
    {
        return equipDatas;
    }
}
