using UnityEngine;

// row: Id,Rank,Level,NameId,EffectWordId,EffectFinal
public class Spe2Data
{
    public Spe2Data(string[] item)
    {
        Id = int.Parse(item[0]);
        Rank = int.Parse(item[1]);
        Level = int.Parse(item[2]);
        WordName = WordManager.GetWordById(int.Parse(item[3]));
        WordEffect = WordManager.GetWordById(int.Parse(item[4]));
        EffectFinal = float.Parse(item[5]);
    }

    public int Id { get; set; }
    public int Rank { get; set; }
    public int Level { get; set; }
    public Word WordName { get; set; }
    public Word WordEffect { get; set; }
    public float EffectFinal { get; set; }
}

public class Spe2Manager : MonoBehaviour
{
    private static Spe2Manager instance = null;
    public static Spe2Manager Instance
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
        spriteIcons = Resources.LoadAll<Sprite>("Ico_Spe2");
        spriteFrames = Resources.LoadAll<Sprite>("Frame_Equip");
    }
    public Sprite GetIcon(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_spe2_{0}", id))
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
            if (spriteFrames[i].name == string.Format("frame_{0}", rank))
            {
                return spriteFrames[i];
            }
        }
        return null;
    }
}
