/*
 * Wraps local notification scheduling, and asks ManaManager to set its notification whenever the
 * app goes to the background or quits.
 */
using UnityEngine;

public class LocalNotification : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static LocalNotification instance = null;

    public static LocalNotification Instance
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

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Passes the delay in seconds straight through and returns the controller's int result
    /// unchanged.
    /// </summary>
    public int SetNotifi(string title, string content, int seconds)
    {
        return UM_NotificationController.Instance.ScheduleLocalNotification(title, content, seconds);
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            ManaManager.Instance.SetNotification();
        }
    }

    void OnApplicationQuit()
    {
        ManaManager.Instance.SetNotification();
    }
}
