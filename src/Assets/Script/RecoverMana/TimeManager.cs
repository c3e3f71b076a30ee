/*
 * Measures how long the game was away. It saves the UTC time to PlayerPrefs when the app pauses or
 * quits, and on first wake or on resume it turns the seconds since that stamp into m_TimeLeft,
 * which GetTimeLeft reports until the next recalculation. The stamp is stored as DateTime.ToBinary
 * text, so the reader must parse it back with long.Parse and FromBinary.
 */
using System;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static TimeManager instance = null;

    public static TimeManager Instance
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

    string KeyTimeOut = "TimeOut";
    // seconds the game was away, closed or paused
    float m_TimeLeft = 0;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            CalTimeLeft();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void CalTimeLeft()
    {
        m_TimeLeft = 0;
        if (PlayerPrefs.HasKey(KeyTimeOut))
        {
            DateTime timeOut = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(KeyTimeOut)));
            // Clamped at zero, so a stamp in the future gives 0 rather than a negative time. For
            // example, a stamp taken 90 s ago gives 90.
            m_TimeLeft = Mathf.Max(0, (float)(DateTime.UtcNow - timeOut).TotalSeconds);
        }
    }

    void SaveTimeOut()
    {
        PlayerPrefs.SetString(KeyTimeOut, DateTime.UtcNow.ToBinary().ToString());
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            SaveTimeOut();
        }
        else
        {
            CalTimeLeft();
        }
    }

    void OnApplicationQuit()
    {
        SaveTimeOut();
    }

    public float GetTimeLeft()
    {
        return m_TimeLeft;
    }
}
