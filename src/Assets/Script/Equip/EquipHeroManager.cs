/*
 * Holds the hero equipment table from CSV/mst_EquipHero, the equipment icons and the rank frames.
 * The first instance loads them once in Awake and serves them through the static Instance, and
 * later instances destroy themselves. GetItemEquipped joins the choice saved in PlayerPrefs with
 * the table, while GetIcon and GetFrame look up sprites by name.
 */
using UnityEngine;

public class EquipHeroManager : MonoBehaviour
{
    // the equipment screen saves the worn item's Id under KeyEquipped + (int)EquipType
    string KeyEquipped = "Equipped";
    private static EquipHeroManager instance = null;
    public static EquipHeroManager Instance
    {
        get { return instance; }
        set { }
    }
    EquipHeroData[] equipDatas;
    Sprite[] spriteIcons;
    Sprite[] spriteFrames;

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
        TextAsset asset = Resources.Load("CSV/mst_EquipHero") as TextAsset;
        string[] data = asset.text.Split('\n');
        equipDatas = new EquipHeroData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(',');
            equipDatas[i - 1] = new EquipHeroData(row);
        }
    }
    void LoadIcon()
    {
        spriteIcons = Resources.LoadAll<Sprite>("Ico_Equip");
        spriteFrames = Resources.LoadAll<Sprite>("Frame_Equip");
    }
    public EquipHeroData GetItemEquipped(EquipType type)
    {
        // The key is built from the type cast to int, so a type whose value is 2 reads Equipped2.
        // With no key, nothing is worn and the result is null. A saved Id that has no matching row
        // also gives null.
        if (!PlayerPrefs.HasKey(KeyEquipped + (int)type))
        {
            return null;
        }
        int id = PlayerPrefs.GetInt(KeyEquipped + (int)type);
        for (int i = 0; i < equipDatas.Length; i++)
        {
            // Both Id and EquipType must match, so a row with the same Id under another type is
            // never returned.
            if (equipDatas[i].Id == id && equipDatas[i].EquipType == type)
            {
                return equipDatas[i];
            }
        }
        return null;
    }
    public Sprite GetIcon(int idCsv)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            // Uses the same naming rule as the other managers: idCsv 5 looks for ico_equip_5, and
            // null means no such sprite.
            if (spriteIcons[i].name == string.Format("ico_equip_{0}", idCsv))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
    public Sprite GetFrame(int rank)
    {
        for (int i = 0; i < spriteFrames.Length; i++)
        {
            // Frames are named frame_<rank>, so rank 3 gives frame_3. Spe2Manager reads the same
            // Frame_Equip set by the same rule.
            if (spriteFrames[i].name == string.Format("frame_{0}", rank))
            {
                return spriteFrames[i];
            }
        }
        return null;
    }
}
