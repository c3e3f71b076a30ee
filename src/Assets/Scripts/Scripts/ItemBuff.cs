/*
 * Shows one buff's effect icon, with a shadow and the unlock level over it while the buff is still
 * locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBuff : MonoBehaviour {
    public Text lbLvUnlock;
    public Image imgIcon;
    public GameObject shadowObj;
	// Use this for initialization
	void Start () {
	
	}
    public void SetBuffData(BuffData buff)
    {
        imgIcon.sprite = EffectManager.Instance.GetIcon(buff.EffectType,buff.EffectId);
        // The unlock-level text is set only when the buff is locked, since it is only visible
        // under the shadow.
        if (buff.IsUnlock)
        {
            shadowObj.SetActive(false);
        }else
        {
            shadowObj.SetActive(true);
            lbLvUnlock.text = buff.ConditionLv.ToString();
        }
    }
    public void SetEnable()
    {
        shadowObj.SetActive(false);
    }
}
