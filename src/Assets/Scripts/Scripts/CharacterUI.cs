/*
 * Builds one `ItemCharacter` row per character and spawns every character that has a level. Among
 * level-0 characters, only the first is shown, as the next one to hire. Level-ups reveal the next
 * row, resets hide all rows but the first, and money changes refresh the hire-attention marker on
 * the tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterUI : MonoBehaviour,IListener {
    public Transform m_Parent;
    public ItemCharacter m_ItemChar;
    List<ItemCharacter> lstItem = new List<ItemCharacter>();
	void Start () {
        bool isFindChar = false;
        CharacterData[] arr = CharacterManager.Instance.GetAllCharacterData();
        for (int i = 0; i < arr.Length; i++)
        {
            ItemCharacter item = Instantiate(m_ItemChar);
            item.transform.SetParent(m_Parent, false);
            item.SetData(arr[i]);
            // Only the first level-0 character's row is shown. Rows for levelled characters keep
            // their prefab's active state.
            if (arr[i].Lv == 0)
            {
                if (isFindChar == false)
                {
                    isFindChar = true;
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            
            lstItem.Add(item);
            // Characters loaded with a saved level are spawned without the appear effect.
            if (arr[i].Lv > 0)
            {
                CharacterManager.Instance.InstaceCharacter(arr[i]);
            }
        }
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_CHAR_DATA, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESET_UI, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESOURCE, this);
        CheckAttention();
    }
    /// <summary>
    /// Each row is offered the unlock in list order, stopping at the first that accepts. The passed
    /// character is not used.
    /// </summary>
    void Unlock(CharacterData item)
    {
        for (int i = 0; i < lstItem.Count; i++)
        {
            bool checkOK = lstItem[i].Unlock();
            if (checkOK)
            {
                break;
            }
        }
    }
    public void OnShowEquipChar()
    {
        UiManager.Instance.ShowPopupEquipChar();
    }
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_CHAR_DATA:
                // This is null when the event comes from an effect update, and then nothing is
                // unlocked.
                CharacterData character = (CharacterData)Pram;
                if (character != null)
                {
                    Unlock(character);
                }
                break;
            case EVENT_TYPE.UPDATE_RESET_UI:
                OnNewReset();
                break;
            case EVENT_TYPE.UPDATE_RESOURCE:
                ResourceData data = (ResourceData)Pram;
                
                if (data.Id == (int)TypeResource.MONEY)
                {
                    CheckAttention();
                }
                break;
            default:
                break;
        }
    }
    void OnNewReset()
    {
        for (int i = 0; i < lstItem.Count; i++)
        {
            // After a reset only the first row stays visible.
            lstItem[i].gameObject.SetActive(i==0?true:false);
            lstItem[i].OnReset();
        }
    }
    void CheckAttention()
    {
        for (int i = 0; i < lstItem.Count; i++)
        {
            // Only the first level-0 character decides the marker. If every character has a level,
            // the marker is left as it is.
            if (lstItem[i].m_Data.Lv == 0)
            {
                if (lstItem[i].IsCanHire())
                {
                    AttentionManager.Instance.ShowAttentionTabCharacter(true);
                }else
                {
                    AttentionManager.Instance.ShowAttentionTabCharacter(false);
                }
                break;
            }
        }       
    }
}
