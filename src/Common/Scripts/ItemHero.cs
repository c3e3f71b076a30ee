/*
 * Hero level-up row in the UI: it shows level, damage, next cost, level step, damage gain, buff
 * gauge and player name, and handles the level-up button. Start defers setup to the end of the
 * frame, then caches the money resource and Hero's shared HeroData and subscribes to resource,
 * buy-type and hero-data events. Money and buy-type changes recompute the cost and whether the
 * button is enabled. UPDATE_HERO_DATA, which Hero posts after level and effect changes, refreshes
 * all labels and the gauge. Pressing the button calls Hero.LvUp and shows a multiplier badge when
 * the level crosses a buff step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemHero : MonoBehaviour, IListener
{
    public MyButton BtLvUp;

    public Text lbLv;
    public Text lbLvUp;
    public Text lbDmg;
    public Text lbCost;
    public Text lbAtkUp;
    public Image gaugeBuffCommon;
    public Image imgFrame;
    public Text lbName;


    HeroData m_HeroData;
    ResourceData m_Cost;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(LateStart());

        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_NAME, this);
    }

    IEnumerator LateStart()
    {
        // Waiting to the end of the frame lets the Start methods of scene objects, including
        // Hero's level load and stat calculation, run before their data is read here.
        yield return new WaitForEndOfFrame();

        m_Cost = ResourceManager.Instance.GetResource(TypeResource.MONEY);
        m_HeroData = Hero.Instance.GetHeroData();

        UpdateInfo();

        UpdateBtLvUp();

        UpdateBuffGauge();

        // These subscriptions come after the fields are cached, since their handlers use m_Cost
        // and m_HeroData.
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESOURCE, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_TYPEBUY, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_HERO_DATA, this);

        lbName.text = PlayFabAuthManager.Instance.PlayerName;
    }

    void UpdateBuffGauge()
    {
        if (m_HeroData.BuffNext == null)
        {
            gaugeBuffCommon.fillAmount = 1;
        }
        else
        {
            int lvPre = (m_HeroData.BuffPre != null ? m_HeroData.BuffPre.ConditionLv : 0);

            int lvNext = (m_HeroData.BuffNext != null ? m_HeroData.BuffNext.ConditionLv : 0);

            int totalLv = lvNext - lvPre;

            // Example: buffs at levels 10 and 25 with the hero at level 16 fill (16 - 10) / 15 =
            // 0.4 of the gauge.
            gaugeBuffCommon.fillAmount = totalLv == 0 ? 1 : (float)(m_HeroData.Lv - lvPre) / totalLv;
        }
    }

    public void OnLvUP()
    {
        // The tutorial advances on every press, whether or not the hero can be levelled.
        TutorialManager.Instance.NextStep();

        if (BtLvUp.m_IsEnable)
        {
            int lvPre = m_HeroData.Lv;

            Hero.Instance.LvUp();

            // Sound tap
            SoundScripts.Instance.PlaySoundLvUp();

            // A value of 1 means no buff step was crossed, so the badge is shown only when the
            // multiplier changed.
            float valueUp = BuffManager.Instance.GetValueUpHeroBuff( lvPre, m_HeroData.Lv);
            if(valueUp != 1)
            {
                UpBuffAnimation anim = Instantiate(Resources.Load("UpBuffCommon", typeof(UpBuffAnimation))) as UpBuffAnimation;
                anim.Show(string.Format("X{0}\nDPS", valueUp.ToString()));
                // Parented to the frame with worldPositionStays false, so the badge keeps its
                // prefab layout inside the row.
                anim.transform.SetParent(imgFrame.transform, false);
            }
        }
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_RESOURCE:
                ResourceData data = (ResourceData)Pram;

                // Only changes to the money resource affect affordability here.
                if (data.Id == m_Cost.Id)
                {
                    m_HeroData.CalCost();
                    UpdateBtLvUp();
                }
                break;
            case EVENT_TYPE.UPDATE_TYPEBUY:
                // A buy-type change can change the cost, so it is recomputed before the button
                // updates.
                m_HeroData.CalCost();
                UpdateBtLvUp();
                break;
            case EVENT_TYPE.UPDATE_HERO_DATA:
                UpdateInfo();
                UpdateBtLvUp();

                UpdateBuffGauge();
                break;
            case EVENT_TYPE.UPDATE_NAME:
                lbName.text = PlayFabAuthManager.Instance.PlayerName;
                break;
        }
    }

    public void OnShowDetail()
    {
        UiManager.Instance.ShowPopupHeroDetail(m_HeroData);
    }

    private void UpdateBtLvUp()
    {
        lbCost.text = string.Format("{0}", Carry.Convert(m_HeroData.CostFinal));
        // The button is enabled exactly when the next cost is at most the current money.
        BtLvUp.SetEnable(m_HeroData.CostFinal <= m_Cost.ValueCurrent ? true : false, false);
        lbLvUp.text = string.Format("x{0}", m_HeroData.LevelUp);

        lbAtkUp.text = string.Format("+{0} DMG", Carry.Convert(m_HeroData.AtkUp));

        if (BtLvUp.m_IsEnable)
        {
            // Tutorial step 2 is offered whenever a level-up is affordable.
            TutorialManager.Instance.ShowTutorial(2);
        }
    }

    private void UpdateInfo()
    {
        lbLv.text = string.Format("{0}", m_HeroData.Lv);
        lbDmg.text = string.Format("{0}", Carry.Convert(m_HeroData.AtkFinal));
    }

}
