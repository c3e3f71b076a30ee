/*
 * Loads effect rows from the CSV resource mst_TypeEffect and icon sprites from Ico_Effect into a
 * singleton that survives scene loads. Rows are keyed by an effect id plus a target id:
 * UpdateEffect and RemoveEffect find a row by that pair and change its value, GetEffectValue sums
 * values by effect type, and OnNewReset resets every row. The CSV and icons are loaded only in
 * Awake, so lookups depend on Awake having run on the first instance.
 */
using System;
using UnityEngine;

/// <summary>
/// Pairs an effect id with a target id, the same key GetEffectData matches on.
/// </summary>
public struct EF_UPDATE
{
    public int EfId;
    public int EfTarget;

    public EF_UPDATE(int id, int target)
    {
        this.EfId = id;
        this.EfTarget = target;
    }
}

public class EffectManager : MonoBehaviour
{
    private static EffectManager instance = null;

    public static EffectManager Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }

    private EffectData[] lstDatas;
    private Sprite[] spriteIcons;

    /// <summary>
    /// The first instance keeps itself across scenes and loads data once; any later copy destroys
    /// its whole game object, not only this component.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            LoadCsv();
            LoadIcon();
        }
        else
            DestroyImmediate(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    void LoadIcon()
    {
        spriteIcons = Resources.LoadAll<Sprite>("Ico_Effect");
    }

    /// <summary>
    /// Looks for a sprite named ico_effect_{id}_{targetId}, then retries with target 0, e.g. id 112
    /// and target 3 tries "ico_effect_112_3" and then "ico_effect_112_0"; null if neither exists.
    /// </summary>
    public Sprite GetIcon(int id, int targetId = 0)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_effect_{0}_{1}", id, targetId))
            {
                return spriteIcons[i];
            }
        }
        targetId = 0;
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_effect_{0}_{1}", id, targetId))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }

    void LoadCsv()
    {
        TextAsset allData = Resources.Load("CSV/mst_TypeEffect") as TextAsset;
        string[] data = allData.text.Split(new char[] { '\n' });

        lstDatas = new EffectData[data.Length - 1];

        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            lstDatas[i - 1] = new EffectData(row);
        }

    }

    /// <summary>
    /// Finds the row for the id and target pair and hands the value to its CalValue; a missing pair
    /// is only logged.
    /// </summary>
    public void UpdateEffect(int id, int targetId = 0, float value = 0.0f)
    {
        EffectData effect = GetEffectData(id, targetId);
        if (effect != null)
        {
            effect.CalValue(value);
        }
        else
        {
            Debug.LogError(string.Format("Update Effect Null EffectTpye: {0}, Target: {1}", id, targetId));
        }
    }

    /// <summary>
    /// Mirrors UpdateEffect but calls RemoveValue, with a default value of 1.
    /// </summary>
    public void RemoveEffect(int id, int targetId = 0, float value = 1.0f)
    {
        EffectData effect = GetEffectData(id, targetId);
        if (effect != null)
        {
            effect.RemoveValue(value);
        }
        else
        {
            Debug.LogError(string.Format("Remove Effect Null EffectTpye: {0}, Target: {1}", id, targetId));
        }
    }

    public EffectData GetEffectData(int id, int targetid = 0)
    {
        for (int i = 0; i < lstDatas.Length; i++)
        {
            EffectData effect = lstDatas[i];
            if (effect.Id == id && effect.TargetId == targetid)
            {
                return effect;
            }
        }
        return null;
    }

    public void OnNewReset()
    {
        for (int i = 0; i < lstDatas.Length; i++)
        {
            lstDatas[i].OnReset();
        }
    }

    /// <summary>
    /// Matches on EffectType, not Id, and adds up EffectValue over every matching row, so several
    /// targets of one type sum together; no match gives 0.
    /// </summary>
    public float GetEffectValue(int id)
    {
        float value = 0.0f;
        for (int i = 0; i < lstDatas.Length; i++)
        {
            if (lstDatas[i].EffectType == id)
            {
                value += lstDatas[i].EffectValue;
            }
        }
        return value;
    }

    public float GetEffectValue(int id, int targetId)
    {
        float value = 0.0f;
        for (int i = 0; i < lstDatas.Length; i++)
        {
            if (lstDatas[i].EffectType == id && lstDatas[i].TargetId == targetId)
            {
                value += lstDatas[i].EffectValue;
            }
        }
        return value;
    }
}
