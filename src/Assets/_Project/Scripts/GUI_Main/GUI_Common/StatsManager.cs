/*
 * Keeps three player statistics in PlayerPrefs: a count of critical hits, the highest hero level,
 * and the highest CharacterManager.LevelTotal seen. Each StatsData reads its stored int when
 * created. GetCriticalHit adds one, while the two level updates save only when the new value beats
 * the stored one.
 */
using UnityEngine;

public class StatsData
{
    public StatsData(string key)
    {
        Key = key;
        Value = PlayerPrefs.GetInt(key, 0);
    }

    public string Key { get; set; }
    public double Value { get; set; }
}

public class StatsManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static StatsManager instance = null;

    public static StatsManager Instance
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

    string KeyCriticalHit = "StatsCriticalHit";
    string KeyHeroLv = "StatsHeroLv";
    string KeyCharLv = "StatsCharLv";

    // in the order of their titles, words 200001...
    StatsData[] stats;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            stats = new StatsData[] { new StatsData(KeyCriticalHit), new StatsData(KeyHeroLv), new StatsData(KeyCharLv) };
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// The value is stored as an int, so any fractional part of Value is dropped on save.
    /// </summary>
    void Save(StatsData data)
    {
        PlayerPrefs.SetInt(data.Key, (int)data.Value);
    }

    /// <summary>
    /// For example, with 12 stored, a new value of 10 keeps 12, and a new value of 15 stores 15.
    /// </summary>
    void UpdateMax(StatsData data, double value)
    {
        if (value > data.Value)
        {
            data.Value = value;
            Save(data);
        }
    }

    public void GetCriticalHit()
    {
        stats[0].Value++;
        Save(stats[0]);
    }

    public void UpdateHeroData(HeroData hero)
    {
        UpdateMax(stats[1], hero.Lv);
    }

    public void UpdateCharater()
    {
        UpdateMax(stats[2], CharacterManager.Instance.LevelTotal);
    }

    public StatsData[] GetAllStats()
    {
        return stats;
    }
}
