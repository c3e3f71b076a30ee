/*
 * Fills one equipment row. It shows the icon from EquipCharManager, the item's name followed by
 * its target character's name, the effect text with EffectFinal formatted into it, and the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEquipChar : MonoBehaviour
{
    public Image imgIcon;
    public Text lbName;
    public Text lbEffect;
    public Text lbLv;

    public void SetData(EquipCharData equip)
    {
        CharacterData character = CharacterManager.Instance.GetCharacterData(equip.TargetId);
        imgIcon.sprite = EquipCharManager.Instance.GetIcon(equip.Id);
        lbName.text = WordManager.GetText(equip.WordName) + string.Format(" {0}", WordManager.GetText(character.WordName));
        lbEffect.text = WordManager.GetTextHasValue(equip.WordEffect, equip.EffectFinal.ToString());
        lbLv.text = string.Format("Lv. {0}", equip.Level);
    }
}
