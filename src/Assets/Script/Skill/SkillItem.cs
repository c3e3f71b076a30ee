/*
 * Renders one skill row and handles its unlock or level-up purchase with gold. UpdateData must be
 * called first, because it sets the skill, the unlock words and the gold resource that UpdateUI
 * and UpdateButtonUI read. A purchase saves the new level, deducts the cost and posts
 * UPDATE_SKILL_LV.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillItem : MonoBehaviour
{
    /// UI
    public GameObject imgShadow;
    public Image imgIcon;
    public Text lbName;
    public Text lbLv;
    public Text lbEffect;
    public Text lbMana;
    public Text lbUnlock;
    //bottom
    public Text lbCost;
    public MyButton BtLvUp;
    public GameObject ico_LvUp;
    public GameObject goAttention;
    SkillData m_Data;
    ResourceData m_Cost;
    #region
    Word WordUnlock;
    Word WordUnlockLv;
    #endregion
    void Start()
    {
        
    }
    public void UpdateData(SkillData data)
    {
        m_Data = data;
        if (m_Data != null)
        {
            WordUnlock = WordManager.GetWordById(2003);
            WordUnlockLv = WordManager.GetWordById(2004);

            lbName.text = WordManager.GetText(m_Data.WordName);
            m_Cost = ResourceManager.Instance.GetResource(TypeResource.MONEY); // chỉ tính gold
            imgIcon.sprite = SkillManager.Instance.GetIconSkill(m_Data.Id);
            UpdateUI();
        }
        else
        {
            gameObject.SetActive(false);
            Debug.LogError(string.Format("Null skill id"));
        }
    }
    public void OnShowDetail()
    {
        UiManager.Instance.ShowPopupHeroDetail(Hero.Instance.GetHeroData());
    }
    public void OnLvUp()
    {
        if (BtLvUp.m_IsEnable)
        {
            // The cost is read before Level++ and CalData, so the player pays the price of the
            // level being bought and not the next one.
            double cost = m_Data.CostFinal;
            m_Data.Level++;
            m_Data.CalData();
            SkillManager.Instance.SaveLv(m_Data);
            ResourceManager.Instance.UpdateResourceValue(m_Cost.Id, -cost);
            EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SKILL_LV, this, null);
            UpdateUI();
            SoundScripts.Instance.PlaySoundLvUp();
        }
    }

    /// <summary>
    /// Returns true only for a level-0 skill whose button UpdateButtonUI left enabled, meaning the
    /// hero level is high enough and gold is sufficient.
    /// </summary>
    public bool IsCanUnlock()
    {
        if (m_Data == null)
        {
            return false;
        }
        if (m_Data.Level == 0 && BtLvUp.m_IsEnable)
        {
            return true;
        }
        return false;
    }
    public void UpdateUI()
    {
        if (m_Data == null)
        {
            return;
        }
        lbName.text = WordManager.GetText(m_Data.WordName);
        lbLv.text = m_Data.Level.ToString();
        lbMana.text = string.Format("{0}", m_Data.ManaFinal);
        lbEffect.text = WordManager.GetTextHasValue(m_Data.WordEffect, m_Data.EffectFinal.ToString());

        // The shadow marks a skill that has not been unlocked.
        imgShadow.SetActive(m_Data.Level == 0 ? true : false);
        UpdateButtonUI();
    }
    public void UpdateButtonUI()
    {
        if (m_Data == null)
        {
            return;
        }
        // Level 0 means locked: enabling the button needs hero level at or above UnlockLv plus
        // enough gold. The label shows either the unlock word or the required level.
        if (m_Data.Level == 0)
        {
            int heroLv = Hero.Instance.GetHeroData().Lv;
            if (heroLv >= m_Data.UnlockLv)
            {
                lbUnlock.text = WordManager.GetText(WordUnlock);
                BtLvUp.SetEnable(m_Data.CostFinal <= m_Cost.ValueCurrent ? true : false, true);
            }
            else
            {
                BtLvUp.SetEnable(false, false);
                lbUnlock.text = WordManager.GetTextHasValue(WordUnlockLv, m_Data.UnlockLv.ToString());
            }
            // The attention marker shows whenever the hero level allows unlocking, even if gold is
            // short.
            goAttention.SetActive(heroLv >= m_Data.UnlockLv ? true : false);
        }
        else
        {
            BtLvUp.SetEnable(m_Data.CostFinal <= m_Cost.ValueCurrent ? true : false , false);
            lbUnlock.text = string.Empty;
            goAttention.SetActive(false);
        }
        ico_LvUp.SetActive(m_Data.Level > 0 ? true : false);
        lbCost.text = Carry.Convert(m_Data.CostFinal);
    }
}
