using UnityEngine;

// row: Id,NameId,Ef1WordId,Ef2WordId,Effect1Final,Effect2Final
public class Spe1Data
{
    public Spe1Data(string[] item)
    {
        Id = int.Parse(item[0]);
        WordName = WordManager.GetWordById(int.Parse(item[1]));
        WordEf1 = WordManager.GetWordById(int.Parse(item[2]));
        WordEf2 = WordManager.GetWordById(int.Parse(item[3]));
        Effect1Final = float.Parse(item[4]);
        Effect2Final = float.Parse(item[5]);
    }

    public int Id { get; set; }
    public Word WordName { get; set; }
    public Word WordEf1 { get; set; }
    public Word WordEf2 { get; set; }
    public float Effect1Final { get; set; }
    public float Effect2Final { get; set; }
}

public class Spe1Manager : MonoBehaviour
{
    private static Spe1Manager instance = null;
    public static Spe1Manager Instance
    {
        get { return instance; }
        set { }
    }
    Sprite[] spriteIcons;
    Sprite[] spriteFrames;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadIcon();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    void LoadIcon()
    {
        spriteIcons = Resources.LoadAll<Sprite>("Ico_Spe1");
        spriteFrames = Resources.LoadAll<Sprite>("Frame_Equip");
    }
    public Sprite GetIcon(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_spe1_{0}", id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
    public Sprite GetFrame()
    {
        for (int i = 0; i < spriteFrames.Length; i++)
        {
            if (spriteFrames[i].name == "frame_spe1")
            {
                return spriteFrames[i];
            }
        }
        return null;
    }
}
