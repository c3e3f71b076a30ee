/*
 * Plays a rewarded video ad from the "rewardedVideo" placement. When the viewer watches it to the
 * end, it posts VIDEOADS_COMPLETE with the caller's id, so the listener for that reward can grant
 * it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static AdsManager instance = null;

    public static AdsManager Instance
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

    string PlacementVideo = "rewardedVideo";

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Returns without a word when no ad is ready. A skipped or failed view reaches the callback
    /// but posts nothing.
    /// </summary>
    public void ShowVideoAds(int id)
    {
        if (!Advertisement.IsReady(PlacementVideo))
        {
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = delegate (ShowResult result)
        {
            if (result == ShowResult.Finished)
            {
                EventManager.Instance.PostNotification(EVENT_TYPE.VIDEOADS_COMPLETE, this, id);
            }
        };
        Advertisement.Show(PlacementVideo, options);
    }
}
