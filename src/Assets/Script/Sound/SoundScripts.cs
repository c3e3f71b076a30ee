/*
 * Plays the short sound effects for tap, level up, gold and close through one AudioSource. The
 * singleton slot goes to whichever instance wakes last.
 */
using UnityEngine;

public class SoundScripts : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static SoundScripts instance = null;

    public static SoundScripts Instance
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

    public AudioSource m_Audio;
    public AudioClip m_ClipTap;
    public AudioClip m_ClipLvUp;
    public AudioClip m_ClipGold;
    public AudioClip m_ClipClose;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// PlayOneShot lets clips overlap instead of cutting off one that is already playing.
    /// </summary>
    public void PlaySoundTap()
    {
        m_Audio.PlayOneShot(m_ClipTap);
    }

    public void PlaySoundLvUp()
    {
        m_Audio.PlayOneShot(m_ClipLvUp);
    }

    public void PlaySoundGold()
    {
        m_Audio.PlayOneShot(m_ClipGold);
    }

    public void PlaySoundClose()
    {
        m_Audio.PlayOneShot(m_ClipClose);
    }
}
