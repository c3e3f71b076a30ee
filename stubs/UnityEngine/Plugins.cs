// Stand-in for the mobile plug-ins (Unity can't be had here): DOTween (a namespace only), Stan's Assets
// Singleton and local notifications (printed, kept in a list), and Unity Ads (a rewarded video that finishes).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace DG.Tweening
{
    internal static class NothingTweened { }
}

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        // The live one; when there is none, a new GameObject named after T with a T.
        public static T Instance
        {
            get
            {
                if ((UnityEngine.Object)instance == null)
                {
                    T[] found = FindObjectsOfType<T>();
                    instance = found.Length > 0 ? found[0] : new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }
    }
}

public class UM_NotificationController : SA.Common.Pattern.Singleton<UM_NotificationController>
{
    public class Notification
    {
        public Notification(int id) { Id = id; }
        public int Id { get; }
    }

    readonly List<Notification> scheduled = new List<Notification>();
    int lastId;

    public ReadOnlyCollection<Notification> Scheduled { get { return scheduled.AsReadOnly(); } }

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        var n = new Notification(++lastId);
        scheduled.Add(n);
        Console.WriteLine("[notification] #" + n.Id + " in " + seconds + "s: " + title + " - " + message);
        return n.Id;
    }

    public void CancelLocalNotification(int id)
    {
        if (scheduled.RemoveAll(n => n.Id == id) > 0) Console.WriteLine("[notification] #" + id + " cancelled");
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId = null) { return true; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[ads] video " + placementId + " shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
