/*
 * Shows the total DPS of levelled characters in `Dps`, and refreshes it whenever character data
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterTotalDps : MonoBehaviour,IListener
{
    public Text Dps;
    void Start()
    {
        Dps.text = Carry.Convert(CharacterManager.Instance.DpsTotal);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_CHAR_DATA, this);
    }
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_CHAR_DATA:
                Dps.text = Carry.Convert(CharacterManager.Instance.DpsTotal);
                break;

            default:
                break;
        }
    }


}
