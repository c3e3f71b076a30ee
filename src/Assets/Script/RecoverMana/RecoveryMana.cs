/*
 * Drives a watch-video button that refills mana and then locks itself for CooldownTime seconds.
 * The remaining time is kept in PlayerPrefs under a key per IdComplete and counted down each
 * frame. On start it is reduced by TimeManager.GetTimeLeft. While it runs, the label shows the
 * countdown instead of the button text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecoveryMana : MonoBehaviour , IListener
{
    public MyButtonEvent BtWatch;
    public int IdComplete;
    public Text lbTime;
    string KeyTime = "Video";
    public float CooldownTime;
    bool isRecovery;
    float RecoveryTime;
    Word WordButton;
    Word WordMessage;
    void Start()
    {
        WordButton = WordManager.GetWordById(11002);
        WordMessage = WordManager.GetWordById(11006);
        EventManager.Instance.AddListener(EVENT_TYPE.VIDEOADS_COMPLETE, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_WORD, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESET_UI, this);
        // Distinct keys let instances with different IdComplete keep separate cooldowns.
        KeyTime = string.Format("Video{0}",IdComplete);
        BtWatch.OnClick += BtWatch_OnClick;
        lbTime.text = WordManager.GetText(WordButton);
        GetCooldownTime();
    }

    private void BtWatch_OnClick()
    {
        if (!isRecovery)
        {
            // A full mana bar blocks the offer, and during cooldown a click does nothing.
            if (ManaManager.Instance.IsFull)
            {
                TopNotifi.Instance.OnShow("Mana is full");
                return;
            }
            UiManager.Instance.ShowPopupVideoAds(WordManager.GetText(WordButton), WordManager.GetText(WordMessage), IdComplete);
        }
    }

    void GetCooldownTime()
    {
        if (PlayerPrefs.HasKey(KeyTime))
        {
            RecoveryTime = PlayerPrefs.GetFloat(KeyTime);
            RecoveryTime -= TimeManager.Instance.GetTimeLeft();
            // A stored value of 0 or less, as written by Reset, leaves the button available.
            isRecovery = RecoveryTime > 0 ? true : false;
        }
        else
        {
            isRecovery = false;
        }
    }
    private void Update()
    {
        if (isRecovery)
        {
            RecoveryTime -= Time.deltaTime;
            lbTime.text = Common.ConvetToHour(RecoveryTime);
            // The time is saved every frame so a restart resumes from the last remaining time.
            PlayerPrefs.SetFloat(KeyTime, RecoveryTime);
            if (RecoveryTime <= 0)
            {
                isRecovery = false;
                StageManager.Instance.SetDoubleCoin(isRecovery);
                lbTime.text = WordManager.GetText(WordButton);
              
            }
        }
    }
    #region event
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch(Event_Type)
        {
            case EVENT_TYPE.VIDEOADS_COMPLETE:
                {
                    // Only a completion carrying this button's id restores mana; the popup passes
                    // that id through to the ads call.
                    if (IdComplete == (int)param)
                    {
                        ManaManager.Instance.Recovery();
                        isRecovery = true;
                        RecoveryTime = CooldownTime;
                    }
                }break;
            case EVENT_TYPE.UPDATE_WORD:
                {
                    if (!isRecovery)
                    {
                        lbTime.text = WordManager.GetText(WordButton);
                    }
                }break;
            case EVENT_TYPE.UPDATE_RESET_UI:
                {
                    // Reset only zeroes the time; if a cooldown is running, Update ends it on the
                    // next frame and restores the label.
                    Reset();
                }break;
        }
    }
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            RecoveryTime -= TimeManager.Instance.GetTimeLeft();
        }
    }
    public void Reset()
    {
        PlayerPrefs.SetFloat(KeyTime, 0);
        RecoveryTime = 0;
    }
    #endregion
}
