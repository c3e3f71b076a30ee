/*
 * Loads the Ico_Spe1 icons and the shared Frame_Equip frames once, in the Awake of the first
 * instance, which the static Instance then serves. Later instances destroy their own object.
 * Unlike the equipment managers, it reads no table, only sprites.
 */
using UnityEngine;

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
            // Matches by name, so id 7 gives ico_spe1_7. Returns null when no sprite matches.
            if (spriteIcons[i].name == string.Format("ico_spe1_{0}", id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
    public Sprite GetFrame()
    {
        // Every Spe1 item uses the single frame frame_spe1, taken from the same set as the rank
        // frames.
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
