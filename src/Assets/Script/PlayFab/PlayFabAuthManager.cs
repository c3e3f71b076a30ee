/*
 * Keeps the player's name in one singleton that survives scene loads. The first instance to wake
 * reads the saved name from PlayerPrefs under Common.KeyName, with an empty name when none is
 * stored. OnChangeName saves a new name under that key and posts UPDATE_NAME so that listeners can
 * refresh.
 */
using UnityEngine;

// PlayFab sign-in is not rebuilt here: the manager keeps the player's name only.
public class PlayFabAuthManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static PlayFabAuthManager instance = null;

    public static PlayFabAuthManager Instance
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

    public string PlayerName { get; set; }

    /// <summary>
    /// The first instance takes the Instance slot and is kept across scene loads, and any later
    /// copy destroys its own GameObject at once.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            PlayerName = PlayerPrefs.GetString(Common.KeyName, string.Empty);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void OnChangeName(string name)
    {
        PlayerName = name;
        PlayerPrefs.SetString(Common.KeyName, name);
        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_NAME, this);
    }
}
