/*
 * Fills the hero detail popup from a HeroData: level, DPS, player name and progress toward the
 * next level buff. It listens for UPDATE_NAME so the name label follows renames while the popup
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroDetail : MonoBehaviour, IListener
{

    public Image gaugeBuffCommon;
    public Text lbBuffCommon;
    public Text lbName;
    public Text lbLv;
    public Text lbDps;
    public Text lbCondition;

    // Use this for initialization
    void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_NAME, this);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if(Event_Type == EVENT_TYPE.UPDATE_NAME)
        {
            lbName.text = PlayFabAuthManager.Instance.PlayerName;
        }
    }

    public void SetData(HeroData hero)
    {
        Word wordBuff = WordManager.GetWordById(170001);

        // With no next buff, the gauge is full and the text shows the current buff; this branch
        // reads BuffPre's fields directly.
        if (hero.BuffNext == null)
        {
            gaugeBuffCommon.fillAmount = 1;
            lbBuffCommon.text = WordManager.GetTextHasValue(wordBuff, string.Format("{0}%", hero.BuffPre.EffectBase * 100), hero.BuffPre.ConditionLv.ToString());

            lbCondition.text = string.Empty;
        }
        else
        {
            // With no earlier buff, progress counts from level 0.
            int lvPre = (hero.BuffPre != null ? hero.BuffPre.ConditionLv : 0);

            int lvNext = hero.BuffNext.ConditionLv;

            int totalLv = lvNext - lvPre;

            // Example: BuffPre at level 10, BuffNext at 25, hero level 16 gives (16 - 10) / 15 =
            // 0.4.
            gaugeBuffCommon.fillAmount = totalLv == 0 ? 1 : (float)(hero.Lv - lvPre) / totalLv;

            lbBuffCommon.text = WordManager.GetTextHasValue(wordBuff, string.Format("{0}%", hero.BuffNext.EffectBase * 100), hero.BuffNext.ConditionLv.ToString());
            lbCondition.text = string.Format("Lv. {0}", lvNext);
        }
        lbName.text = PlayFabAuthManager.Instance.PlayerName;
        lbLv.text = hero.Lv.ToString();
        lbDps.text = Carry.Convert(hero.AtkFinal);
    }

    public void OnEditName()
    {
        UiManager.Instance.ShowPopupChangeName();
    }
}
