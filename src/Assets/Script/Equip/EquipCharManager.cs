/*
 * Loads the character equipment table from CSV/mst_EquipChar and the Ico_EquipChar sprites once,
 * in the Awake of the first instance, and serves them through the static Instance. Any later
 * instance destroys its own object at once, so only the first one ever holds data.
 * DontDestroyOnLoad keeps that one across scene loads.
 */
using UnityEngine;

public class EquipCharManager : MonoBehaviour
{
    private static EquipCharManager instance = null;
    public static EquipCharManager Instance
    {
        get { return instance; }
        // The setter ignores any value, so only Awake sets the instance.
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
        // The first line is a header and is skipped. File line i fills slot i - 1, split on commas
        // with no quoting.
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
        // Looks the sprite up by name, so id 4 matches ico_equipchar_4. Returns null when no
        // sprite matches.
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
        // Returns the stored array itself, so a caller that changes its entries changes them here
        // too.
        return equipDatas;
    }
}
