/*
 * Loads the Ico_Spe2 icons and the shared Frame_Equip frames once, in the first instance's Awake,
 * and serves them through the static Instance. Later instances destroy their own object. Lookups
 * are linear scans by sprite name that return null on a miss.
 */
using UnityEngine;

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
            // id 2 matches the sprite named ico_spe2_2.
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
            // Frames are chosen by rank with the same frame_<rank> names that
            // EquipHeroManager.GetFrame uses, so rank 1 gives frame_1.
            if (spriteFrames[i].name == string.Format("frame_{0}", rank))
            {
                return spriteFrames[i];
            }
        }
        return null;
    }
}
