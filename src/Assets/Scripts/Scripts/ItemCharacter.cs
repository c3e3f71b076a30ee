/*
 * Drives one character row in the hiring list. SetData fills the name and icon, adds one ItemBuff
 * per personal buff, and listens for resource and character updates. The level-up button is
 * enabled while CostFinal is within the current MONEY. OnLvUp levels the character through
 * CharacterManager, pays the cost, and for each personal buff whose threshold was just crossed,
 * enables its item and plays the unlock animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemCharacter : MonoBehaviour, IListener
{
    public Image imgIcon;
    public Text lbName;
    public Text lbLv;
    public Text lbDps;
    public Text lbCost;
    public MyButton BtLvUp;
    public Transform m_ParentBuff;
    public ItemBuff m_ItemBuff;
    public UnlockBuffAnimation m_UnlockBuff;
    [HideInInspector]
    public CharacterData m_Data;
    ResourceData m_Cost;
    List<ItemBuff> lstBuff = new List<ItemBuff>();

    public void SetData(CharacterData data)
    {
        m_Data = data;
        m_Cost = ResourceManager.Instance.GetResource(TypeResource.MONEY);
        lbName.text = WordManager.GetText(m_Data.WordName);
        imgIcon.sprite = CharacterManager.Instance.GetIcon(m_Data.Id);
        for (int i = 0; i < m_Data.BuffPersonal.Count; i++)
        {
            ItemBuff item = Instantiate(m_ItemBuff);
            item.transform.SetParent(m_ParentBuff, false);
            item.SetBuffData(m_Data.BuffPersonal[i]);
            lstBuff.Add(item);
        }
        UpdateUI();
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESOURCE, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_CHAR_DATA, this);
    }

    /// <summary>
    /// For example, a cost of 50 with 50 money can be hired, but with 49.9 it cannot.
    /// </summary>
    public bool IsCanHire()
    {
        return m_Data.CostFinal <= m_Cost.ValueCurrent;
    }

    // shows the row of the next character to hire; false when this one is hired already
    public bool Unlock()
    {
        if (m_Data.Lv > 0)
        {
            return false;
        }
        gameObject.SetActive(true);
        return true;
    }

    /// <summary>
    /// Rebinds the existing buff items to the data's buffs by index, so the data must hold at least
    /// as many buffs as lstBuff.
    /// </summary>
    public void OnReset()
    {
        for (int i = 0; i < lstBuff.Count; i++)
        {
            lstBuff[i].SetBuffData(m_Data.BuffPersonal[i]);
        }
        UpdateUI();
    }

    /// <summary>
    /// The cost is read before LevelUp, so the price paid is the one shown before the level
    /// changes. lvPre limits unlocking to the thresholds this step crossed: going from 9 to 10
    /// unlocks a buff at level 10 but not one at 9.
    /// </summary>
    public void OnLvUp()
    {
        if (BtLvUp.m_IsEnable)
        {
            double cost = m_Data.CostFinal;
            int lvPre = m_Data.Lv;
            CharacterManager.Instance.LevelUp(m_Data);
            ResourceManager.Instance.UpdateResourceValue(TypeResource.MONEY, -cost);
            SoundScripts.Instance.PlaySoundLvUp();
            for (int i = 0; i < m_Data.BuffPersonal.Count; i++)
            {
                BuffData buff = m_Data.BuffPersonal[i];
                if (lvPre < buff.ConditionLv && buff.ConditionLv <= m_Data.Lv)
                {
                    lstBuff[i].SetEnable();
                    m_UnlockBuff.ShowAnimation(buff);
                }
            }
        }
    }

    void UpdateUI()
    {
        lbLv.text = string.Format("Lv. {0}", m_Data.Lv);
        lbDps.text = string.Format("{0} DPS", Carry.Convert(m_Data.AtkFinal));
        lbCost.text = Carry.Convert(m_Data.CostFinal);
        BtLvUp.SetEnable(IsCanHire(), false);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_RESOURCE:
                // Only changes to the MONEY resource refresh the row; other resources are ignored.
                if (((ResourceData)Pram).Id == m_Cost.Id)
                {
                    UpdateUI();
                }
                break;
            case EVENT_TYPE.UPDATE_CHAR_DATA:
                UpdateUI();
                break;
        }
    }
}
