/*
 * Holds the mana pool used by skills: it loads and saves the amount, refills it over time, and
 * shows it on a gauge and labels. Awake sets the maximum from the skill count and the recovery
 * rate, then loads the saved value. Start adds whole recovery ticks for the time that TimeManager
 * reports and then ticks in Update. UpdateManaValue is the single path that changes the amount: it
 * clamps, saves, turns recovery on or off and posts UPDATE_MANA. Skill-level, effect and reset
 * events recompute the limits, and SetNotification schedules a local notification for when mana
 * will be full.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

public class ManaManager : MonoBehaviour, IListener
{
    public GameObject Mana;

    public Text lbValue;

    public Text lbValueGauge;

    public Text lbRecovery;

    public Image gaugeMana;

    private ManaData m_Data;

    /// <summary>
    /// True while mana is below the maximum; IsFull reports the opposite.
    /// </summary>
    private bool isRecovery;
    float currentTime = 0;

    public GameObject BtManaRecovery;
    private string KeyMana = "ManaValue";
    /// <summary>
    /// Seconds per recovery tick; each tick adds ManaRecoveryFinal.
    /// </summary>
    private float TimeRecovery = 60f;

    /// <summary>
    /// Id of the pending local notification; 0 means none is scheduled.
    /// </summary>
    private int idnotification = 0;

    #region SINGLETON PATTERN

    private static ManaManager instance = null;

    public static ManaManager Instance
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

    // Use this for initialization
    void Awake()
    {
        instance = this;

        m_Data = new ManaData();

        // The maximum is computed before loading, so a missing saved value can default to full.
        m_Data.CalManaMax(SkillManager.Instance.GetNumSkill());

        m_Data.CalManaRecovery();

        LoadManaValue();
    }

    // Use this for initialization
    void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_SKILL_LV, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_EFFECT, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESET_UI, this);

        isRecovery = false;

        float timeLeft = TimeManager.Instance.GetTimeLeft();

        float valueUpdate = m_Data.ManaRecoveryFinal * timeLeft / TimeRecovery;
        // Example: a rate of 2 and 150 seconds give 2 * 150 / 60 = 5 mana; a result of 4.8 would
        // floor to 4.
        valueUpdate = Mathf.Floor(valueUpdate);
        if (valueUpdate > 0)
        {
            UpdateManaValue(valueUpdate, false);
        }
        else
        {
            currentTime = 0;
            // If there is nothing to add, recovery runs only while mana is below the maximum.
            isRecovery = m_Data.ManaValue < m_Data.ManaMax ? true : false;
        }

        UpdateUI();
    }

    void Update()
    {
        if (isRecovery)
        {
            currentTime += Time.deltaTime;
            if (currentTime > TimeRecovery)
            {
                // The timer resets to 0, so time beyond one tick is dropped.
                currentTime = 0;

                UpdateManaValue(m_Data.ManaRecoveryFinal, false);
                UpdateUI();

                // Once mana is full, the pending full-mana notification is no longer needed.
                if(m_Data.ManaMax <= m_Data.ManaValue &&  idnotification != 0)
                {
                    UM_NotificationController.Instance.CancelLocalNotification(idnotification);
                }
            }
        }
    }

    void LoadManaValue()
    {
        // With no skills, mana is 0 whatever was saved.
        if(SkillManager.Instance.GetNumSkill() <= 0)
        {
            m_Data.ManaValue = 0;
        }
        else if (PlayerPrefs.HasKey(KeyMana))
        {
            m_Data.ManaValue = PlayerPrefs.GetFloat(KeyMana);
        }
        else
        {
            m_Data.ManaValue = m_Data.ManaMax;
        }
    }

    void SaveManaValue()
    {
        PlayerPrefs.SetFloat(KeyMana, m_Data.ManaValue);
    }

    public void UpdateManaValue(float value, bool updateUI = false)
    {
        m_Data.ManaValue += value;

        // The value is clamped to the range 0 to ManaMax, so callers may pass any amount, positive
        // or negative.
        if (m_Data.ManaValue < 0)
        {
            m_Data.ManaValue = 0;
        }

        if (m_Data.ManaValue > m_Data.ManaMax)
        {
            m_Data.ManaValue = m_Data.ManaMax;
        }

        SaveManaValue();

        if (m_Data.ManaValue < m_Data.ManaMax)
        {
            // The timer restarts only when recovery was off, so spending mana mid-tick keeps the
            // current tick's progress.
            if (!isRecovery)
            {
                isRecovery = true;

                currentTime = 0;
            }
        }
        else
        {
            isRecovery = false;
        }

        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_MANA, this);

        if (updateUI)
        {
            UpdateUI();
        }
    }

    public ManaData GetMana()
    {
        return m_Data;
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_SKILL_LV:
                int numSkill = SkillManager.Instance.GetNumSkill();
                float oldManaMax = m_Data.ManaMax;
                m_Data.CalManaMax(numSkill);
                // Example: the maximum rising from 30 to 40 adds 10, so 25 mana becomes 35.
                float valueUp = m_Data.ManaMax - oldManaMax;
                UpdateManaValue(valueUp);
                UpdateUI();
                break;
            case EVENT_TYPE.UPDATE_EFFECT:
                m_Data.CalManaRecovery();
                m_Data.CalManaMax(SkillManager.Instance.GetNumSkill());
                isRecovery = m_Data.ManaValue < m_Data.ManaMax ? true : false;
                UpdateUI();
                break;
            case EVENT_TYPE.UPDATE_RESET_UI:
                // The maximum is recomputed for zero skills before the value is reloaded;
                // LoadManaValue itself checks the skill count.
                m_Data.CalManaMax(0);
                m_Data.CalManaRecovery();
                LoadManaValue();
                UpdateUI();
                break;
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            float timeLeft = TimeManager.Instance.GetTimeLeft();

            // Same whole-tick catch-up as in Start, applied when the app resumes.
            float valueUpdate = m_Data.ManaRecoveryFinal * timeLeft / TimeRecovery;
            valueUpdate = Mathf.Floor(valueUpdate);
            if (valueUpdate > 0)
            {
                UpdateManaValue(valueUpdate, false);
                UpdateUI();
            }
        }
    }

    public bool IsFull
    {
        get
        {
            return !isRecovery;
        }
    }

    public void Recovery()
    {
        isRecovery = false;
        // Adding the full maximum is clamped to ManaMax, so this refills mana from any level.
        UpdateManaValue(m_Data.ManaMax);
        UpdateUI();

        if(idnotification != 0)
        {
            UM_NotificationController.Instance.CancelLocalNotification(idnotification);
            idnotification = 0;
        }
    }

    void UpdateUI()
    {
        // A maximum of 0 would divide by zero, so the gauge is shown empty.
        if (m_Data.ManaMax == 0)
        {
            gaugeMana.fillAmount = 0;
        }
        else
        {
            gaugeMana.fillAmount = m_Data.ManaValue / m_Data.ManaMax;
        }

        lbValue.text = m_Data.ManaValue.ToString();

        lbValueGauge.text = string.Format("{0}/{1}", m_Data.ManaValue, m_Data.ManaMax);

        lbRecovery.text = string.Format("{0:##.00}/", m_Data.ManaRecoveryFinal);

		// The button is hidden when there is no mana pool and shown once the tutorial step 6 key
		// exists; otherwise its state is left as it is.
		if (m_Data.ManaMax == 0)
        {
            BtManaRecovery.SetActive(false);
        }
        else if (PlayerPrefs.HasKey(Common.KeyTutorial + 6))
        {
            BtManaRecovery.SetActive(true);
        }
    }

    public void SetNotification()
    {
        if (isRecovery)
        {
            if (idnotification != 0)
            {
                UM_NotificationController.Instance.CancelLocalNotification(idnotification);
            }

            float valueRecovery = m_Data.ManaMax - m_Data.ManaValue;

            // Example: 10 missing mana at a rate of 2 gives 60 * 10 / 2 = 300 seconds; the
            // notification is set for 300 + 60.
            int timeRecovery = (int)(TimeRecovery * valueRecovery / m_Data.ManaRecoveryFinal);
            Debug.LogError(timeRecovery.ToString());
            idnotification = LocalNotification.Instance.SetNotifi(WordManager.GetText(WordManager.GetWordById(150000)), WordManager.GetText(WordManager.GetWordById(150301)), timeRecovery + 60);
        }
    }
}
