/*
 * Fills a reward popup for a new or upgraded item of several kinds, or for a resource gain, and
 * spawns two effect prefabs from Resources. Each OnShow method sets the labels and icon and starts
 * ShowItem, which hides the item panel for three seconds before showing it. Tapping the background
 * shows it at once and removes the first effect. Closing raises OnCloseClick, plays the close
 * sound, and destroys the popup and both effects after 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupGetNewItem : MonoBehaviour
{
    public Image imgIcon;
    public Image imgFrame;
    public Text lbName;
    public Text lbEffect1;
    public Text lbEffect2;

    public GameObject goItem;
    /// <summary>
    /// The spawned effects are kept so TapBg and OnClose can destroy them. They are instantiated
    /// without a parent, so destroying the popup alone would not remove them.
    /// </summary>
    GameObject effect;
    GameObject effect1;
    public Text lbTitle;
    public Text lbLv;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void OnShowNewSpe1(Spe1Data spe1)
    {
        effect = Instantiate(Resources.Load("GetNewItem1", typeof(GameObject))) as GameObject;
        effect1 = Instantiate(Resources.Load("EF1", typeof(GameObject))) as GameObject;
        lbName.text = WordManager.GetText(spe1.WordName);
        lbEffect1.text = WordManager.GetTextHasValue(spe1.WordEf1, spe1.Effect1Final.ToString());
        lbEffect2.text = WordManager.GetTextHasValue(spe1.WordEf2, spe1.Effect2Final.ToString());
        imgIcon.sprite = Spe1Manager.Instance.GetIcon(spe1.Id);
        // The Spe1 frame takes no rank argument, unlike Spe2 and equipment.
        imgFrame.sprite = Spe1Manager.Instance.GetFrame();
        
        lbTitle.text = "New!";
        lbLv.text = string.Empty;

        StartCoroutine(ShowItem());
    }
    public void OnShowNewSpe2(Spe2Data spe)
    {
        effect = Instantiate(Resources.Load("GetNewItem1", typeof(GameObject))) as GameObject;
        effect1 = Instantiate(Resources.Load("EF1", typeof(GameObject))) as GameObject;
        lbName.text = WordManager.GetText(spe.WordName);
        lbEffect1.text = WordManager.GetTextHasValue(spe.WordEffect, spe.EffectFinal.ToString());
        lbEffect2.text = string.Empty;
        imgIcon.sprite = Spe2Manager.Instance.GetIcon(spe.Id);
        imgFrame.sprite = Spe2Manager.Instance.GetFrame(spe.Rank);
        // StartCoroutine runs ShowItem up to its first yield, so the panel is already hidden when
        // the titles below are set.
        StartCoroutine(ShowItem());
        // Level 1 counts as a new item; higher levels show a level-up title with the level, e.g.
        // "Lv. 3".
        if (spe.Level == 1)
        {
            lbTitle.text = "New!";
            lbLv.text = string.Empty;
        }
        else
        {
            lbTitle.text = "Level Up!";
            lbLv.text = string.Format("Lv. {0}", spe.Level);
        }
    }
    public void OnShowNewEquip(EquipHeroData equip)
    {
        effect = Instantiate(Resources.Load("GetNewItem1", typeof(GameObject))) as GameObject;
        effect1 = Instantiate(Resources.Load("EF1", typeof(GameObject))) as GameObject;
        lbName.text = WordManager.GetText(equip.WordName);
        imgIcon.sprite = EquipHeroManager.Instance.GetIcon(equip.IdCsv);
        imgFrame.sprite = EquipHeroManager.Instance.GetFrame(equip.Rank);
        // The first line is the base effect. Up to two option entries for this equip's Id each add
        // a line, named by the STATUS word for that option's type and target.
        lbEffect1.text = string.Format("{0}: {1}", WordManager.GetText((equip.WordEffectName)),Carry.ConvetEf(equip.EffectType,equip.EffectTarget,equip.EffectFinal));
        lbEffect2.text = string.Empty;
        List<EquipOption> lst = EquipOptionManager.Instance.GetEquip(equip.Id);
        if (lst.Count >= 1)
        {
            string name1 = WordManager.GetText(WordManager.GetWord((int)WORD_TYPE.STATUS,lst[0].EffectType,lst[0].EffectTarget));
            string v1 = Carry.ConvetEf(lst[0].EffectType, lst[0].EffectTarget, lst[0].EffectFinal);
            lbEffect1.text += string.Format("\n{0}: {1}", name1, v1);
            if (lst.Count >= 2)
            {
                string name2 = WordManager.GetText(WordManager.GetWord((int)WORD_TYPE.STATUS, lst[1].EffectType, lst[1].EffectTarget));
                string v2 = Carry.ConvetEf(lst[1].EffectType, lst[1].EffectTarget, lst[1].EffectFinal);
                lbEffect1.text += string.Format("\n{0}: {1}", name2, v2);
            }

        }
        StartCoroutine(ShowItem());
        lbTitle.text = "New!";
        lbLv.text = string.Empty;
    }
    public void OnShowGetResource(int resId, double resValue)
    {
        ResourceData res = ResourceManager.Instance.GetResource(resId);
        effect = Instantiate(Resources.Load("GetNewItem1", typeof(GameObject))) as GameObject;
        effect1 = Instantiate(Resources.Load("EF1", typeof(GameObject))) as GameObject;
        lbName.text = WordManager.GetText(res.WordName);
        // Only the icon is set here; the frame keeps whatever sprite the popup already has.
        imgIcon.sprite = ResourceManager.Instance.GetIcon(resId);
        lbEffect1.text = string.Format(" +{0}", Carry.Convert(resValue));
        lbEffect2.text = string.Empty;
  
        StartCoroutine(ShowItem());
        lbTitle.text = "Get Resource";
        lbLv.text = string.Empty;
    }
    public void OnShowNewEquipChar(EquipCharData equip)
    {
        effect = Instantiate(Resources.Load("GetNewItem1", typeof(GameObject))) as GameObject;
        effect1 = Instantiate(Resources.Load("EF1", typeof(GameObject))) as GameObject;
        // The name joins the equipment word and the owning character's name, found by TargetId.
        CharacterData character = CharacterManager.Instance.GetCharacterData(equip.TargetId);
        lbName.text = WordManager.GetText(equip.WordName)+string.Format(" {0}",WordManager.GetText(character.WordName));
        imgIcon.sprite = EquipCharManager.Instance.GetIcon(equip.Id);
        lbEffect1.text = WordManager.GetTextHasValue(equip.WordEffect, equip.EffectFinal.ToString());
        lbEffect2.text = string.Empty;

        StartCoroutine(ShowItem());
        if (equip.Level==1)
        {
            lbTitle.text = "New!";
            lbLv.text = string.Empty;
        }
        else
        {
            lbTitle.text = "Level Up";
            lbLv.text = string.Format("Lv. {0}", equip.Level);
        }
    }
    /// <summary>
    /// Hides the item panel, waits three seconds of scaled game time, then shows it. TapBg can show
    /// it sooner, and the later activation then changes nothing.
    /// </summary>
    IEnumerator ShowItem()
    {
        goItem.SetActive(false);
        yield return new WaitForSeconds(3);
        goItem.SetActive(true);
    }
    public delegate void OnPopupNewItemClose();
    public event OnPopupNewItemClose OnCloseClick;
    public void OnClose()
    {
        // Subscribers run before the delayed Destroy calls take effect.
        if (OnCloseClick != null)
        {
            OnCloseClick();
        }
        SoundScripts.Instance.PlaySoundClose();
        Destroy(gameObject,0.1f);
        Destroy(effect, 0.1f);
        Destroy(effect1, 0.1f);
    }
    public void TapBg()
    {
        // Only the first effect is removed here; effect1 lives until OnClose.
        Destroy(effect, 0.1f);
        goItem.SetActive(true);
    }
}
