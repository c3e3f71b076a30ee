/*
 * Lets objects talk through typed events. Listeners register per EVENT_TYPE with AddListener, and
 * PostNotification calls OnEvent on every listener registered for that type, in the order they
 * were added, with the sender and an optional parameter. A listener that is a destroyed Unity
 * object is dropped from the list when a post reaches it.
 */
using System.Collections.Generic;
using UnityEngine;

public enum EVENT_TYPE
{
    UPDATE_EFFECT,
    RESET_GAME,
    UPDATE_HERO_DATA,
    UPDATE_NAME,
    UPDATE_RESOURCE,
    UPDATE_TYPEBUY,
    UPDATE_SKILL_LV,
    UPDATE_RESET_UI,
    UPDATE_MANA,
    FINISH_TUTORIAL,
    UPDATE_CHAR_DATA,
    UPDATE_FINISH_QUEST,
    VIDEOADS_COMPLETE,
    UPDATE_WORD
}

public interface IListener
{
    void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Param = null);
}

public class EventManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static EventManager instance = null;

    public static EventManager Instance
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

    private Dictionary<EVENT_TYPE, List<IListener>> m_Listeners = new Dictionary<EVENT_TYPE, List<IListener>>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(this);
        }
    }

    /// <summary>
    /// Duplicates are not checked, so a listener added twice is called twice per post.
    /// </summary>
    public void AddListener(EVENT_TYPE Event_Type, IListener Listener)
    {
        List<IListener> lst;
        if (!m_Listeners.TryGetValue(Event_Type, out lst))
        {
            lst = new List<IListener>();
            m_Listeners.Add(Event_Type, lst);
        }
        lst.Add(Listener);
    }

    public void PostNotification(EVENT_TYPE Event_Type, Component Sender, object Param = null)
    {
        List<IListener> lst;
        if (!m_Listeners.TryGetValue(Event_Type, out lst))
        {
            return;
        }
        // a copy, so that a listener may add listeners while this one posts
        IListener[] listeners = lst.ToArray();
        for (int i = 0; i < listeners.Length; i++)
        {
            // A destroyed Unity object compares equal to null through Unity's == operator. The is
            // check keeps a plain C# listener, which the as cast also turns into null, from being
            // removed.
            Object obj = listeners[i] as Object;
            if (listeners[i] is Object && obj == null)
            {
                lst.Remove(listeners[i]);
                continue;
            }
            listeners[i].OnEvent(Event_Type, Sender, Param);
        }
    }
}
