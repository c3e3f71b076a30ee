/*
 * Holds the game's resources in a persistent singleton. At wake it reads the CSV/mst_Resource
 * table, restores each resource's current value saved in PlayerPrefs, and loads the Ico_Resource
 * sprites. Other code looks resources up by int id or TypeResource and changes them through
 * UpdateResourceValue, which adds a delta, saves the total, and posts UPDATE_RESOURCE with the
 * changed ResourceData.
 */
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static ResourceManager instance = null;

    public static ResourceManager Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }
    #endregion

    string KeyResource = "Resource";
    ResourceData[] resDatas;
    Sprite[] spriteIcons;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
            spriteIcons = Resources.LoadAll<Sprite>("Ico_Resource");
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Row 0 is skipped as the header, so the array has one entry per remaining line. A saved value
    /// lives under "Resource" plus the id, so id 3 is read from "Resource3" as text and parsed as a
    /// double.
    /// </summary>
    void LoadCsv()
    {
        TextAsset file = Resources.Load("CSV/mst_Resource") as TextAsset;
        string[] data = file.text.Split(new char[] { '\n' });
        resDatas = new ResourceData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            ResourceData res = new ResourceData(row);
            if (PlayerPrefs.HasKey(KeyResource + res.Id))
            {
                res.ValueCurrent = double.Parse(PlayerPrefs.GetString(KeyResource + res.Id));
            }
            resDatas[i - 1] = res;
        }
    }

    public ResourceData GetResource(int id)
    {
        for (int i = 0; i < resDatas.Length; i++)
        {
            if (resDatas[i].Id == id)
            {
                return resDatas[i];
            }
        }
        return null;
    }

    public ResourceData GetResource(TypeResource type)
    {
        return GetResource((int)type);
    }

    /// <summary>
    /// The value is a delta, so a negative value spends. The new total is saved in its string form,
    /// and the same ResourceData object goes out with the event.
    /// </summary>
    public void UpdateResourceValue(int id, double value)
    {
        ResourceData res = GetResource(id);
        res.ValueCurrent += value;
        PlayerPrefs.SetString(KeyResource + id, res.ValueCurrent.ToString());
        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_RESOURCE, this, res);
    }

    public void UpdateResourceValue(TypeResource type, double value)
    {
        UpdateResourceValue((int)type, value);
    }

    /// <summary>
    /// Matches sprites by the name ico_res_{id} and returns null when no sprite has that name.
    /// </summary>
    public Sprite GetIcon(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_res_{0}", id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
}
