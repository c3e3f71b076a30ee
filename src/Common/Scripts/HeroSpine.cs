/*
 * Drives the hero's Spine skeleton: tap attack animations in turn, the big-sword skill, the skin
 * and the equipment attachments. Start places and depth-sorts the object, applies the stored skin,
 * hooks the animation Complete and Event callbacks, and dresses the skeleton from equipped items,
 * using -1 for empty slots. Fast tapping speeds up the attack animation. After an attack animation
 * completes, Update waits a short delay and then loops Wait. While the skill plays, taps are
 * ignored until its Spine event spawns the effect. The stored body, weapon and head names are what
 * Hero and the shadow clone read back.
 */
using UnityEngine;
using System.Collections.Generic;

using Spine;
using Spine.Unity;

public class HeroSpine : MonoBehaviour
{
    [SpineAnimation]
    public List<string> AtkSpine;

    [SpineAnimation]
    public string Wait;

    [SpineAnimation]
    public string Idle;

    [SpineAnimation]
    public string Walk;

    SkeletonAnimation skeleton;

    bool isAtkComplete;
    bool isWaitAtk = false;
    bool backtoWait = false;
    float timeBack = 0;

    // params cos
    string[] body;
    string weapon;
    string[] head;

    private float t = 0.08f;
    /// <summary>
    /// Seconds Update waits after an attack animation completes before looping Wait.
    /// </summary>
    private float delayBack = 0.08f;
    /// <summary>
    /// Time since the last tap attack; Update increases it and PlayAtkSpine reads it to set
    /// playback speed.
    /// </summary>
    private float timeFromAtk = 0;
    /// <summary>
    /// Position in AtkSpine of the next attack animation to play.
    /// </summary>
    int index;

    string skin;

    bool isPlaySkill1 = false;

    // Use this for initialization
    void Start()
    {
        transform.position = PosManager.Instance.GetPosVector2(36);

        Renderer r = gameObject.GetComponent<Renderer>();
        r.sortingOrder = (int)(1000f - (transform.position.x * 100f + transform.position.y * 100f));

        Time.timeScale = 1;
        index = 0;

        isAtkComplete = true;

        skeleton = gameObject.GetComponent<SkeletonAnimation>();
        skeleton.timeScale = 1;

        // SetSkin may have run before the skeleton was fetched; applying the stored name here
        // covers that case.
        skeleton.skeleton.SetSkin(skin);
        skeleton.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount)
        {
            if (state.ToString()== "Skill_Big_Sword")
            {
                skeleton.state.SetAnimation(0, Wait, true);
            }
            else if (AtkSpine.Contains(state.ToString()))
            {
                // Attack animations do not switch to Wait at once; Update counts timeBack down
                // first.
                backtoWait = true;
                timeBack = delayBack;
            }
        };

        skeleton.state.Event += HandleEvent;

        EquipHeroData weapon = EquipHeroManager.Instance.GetItemEquipped(EquipType.WEAPON);
        if (weapon == null)
        {
            // -1 matches no CSV row, so EquipImageManager returns its default attachment names.
            SetWeapon(-1);
        }
        else
        {
            SetWeapon(weapon.IdCsv);
        }

        EquipHeroData armor = EquipHeroManager.Instance.GetItemEquipped(EquipType.ARMOR);
        if (armor == null)
        {
            SetBody(-1);
        }
        else
        {
            SetBody(armor.IdCsv);
        }

        EquipHeroData helmet = EquipHeroManager.Instance.GetItemEquipped(EquipType.HELMET);
        if (helmet == null)
        {
            SetHead(-1);
        }
        else
        {
            SetHead(helmet.IdCsv);
        }
    }

    public string[] GetBody()
    {
        return body;
    }

    public string GetWeapon()
    {
        return weapon;
    }

    public string[] GetHead()
    {
        return head;
    }

    public void SetBody(int id)
    {
        body = EquipImageManager.Instance.GetBody(id);
        // The array order must match the slot order that HeroShadow.SetBody also uses.
        skeleton.skeleton.SetAttachment("42_UpperBody", body[0]);
        skeleton.skeleton.SetAttachment("31_Rhand", body[1]);
        skeleton.skeleton.SetAttachment("32_Lhand", body[2]);
        skeleton.skeleton.SetAttachment("51_Rleg", body[3]);
        skeleton.skeleton.SetAttachment("52_Lleg", body[4]);
    }

    public void SetWeapon(int id)
    {
        weapon = EquipImageManager.Instance.GetWeapon(id);

        skeleton.skeleton.SetAttachment("52_weapon", weapon);
    }

    public void SetHead(int id)
    {
        head = EquipImageManager.Instance.GetHead(id);

        skeleton.skeleton.SetAttachment("14_front_HAT", head[0]);
        if (head[1] == string.Empty)
        {
            skeleton.skeleton.SetAttachment("15_back_HAT", null);
        }
        else
        {
            skeleton.skeleton.SetAttachment("15_back_HAT", head[1]);
        }

        skeleton.skeleton.SetAttachment("12_fronthair", head[2]);
    }

    private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.name == "Skill_Big_Sword")
        {
            // The effect spawns 0.2 units below the current mob, and clearing isPlaySkill1 lets
            // tap attacks play again.
            Vector3 position = StageManager.Instance.posMob.transform.position - new Vector3(0, 0.2f,0);
            Instantiate(Resources.Load("EF/Skill1", typeof(GameObject)), position, Quaternion.Euler(new Vector3(-90,0,0)));

            isPlaySkill1 = false;
        }
    }

    public void PlayAtkSpine()
    {
        // Taps during the skill animation are ignored so they cannot replace it.
        if (isPlaySkill1)
        {
            return;
        }
        
        backtoWait = false;

        float maxTime = 0.3f;

        // Taps 0.1 seconds apart give 0.3 / 0.1 = 3x speed; taps 0.5 seconds apart give 0.6, which
        // is raised to normal speed.
        float newScale = maxTime / timeFromAtk;
        if (newScale< 1)
        {
            newScale = 1;
        }
        skeleton.timeScale = newScale;

        timeFromAtk = 0;
        skeleton.state.SetAnimation(0, AtkSpine[index], false);
        // The index wraps, so animations play in list order and repeat.
        index++;
        if (index >= AtkSpine.Count)
        {
            index = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        timeFromAtk += Time.deltaTime;

        if (backtoWait)
        {
            timeBack -= Time.deltaTime;

            if (timeBack <= 0)
            {
                // The speed set by the last tap is undone before the Wait loop starts.
                skeleton.timeScale = 1f;
                skeleton.state.SetAnimation(0, Wait, true);

                backtoWait = false;
            }
        }
    }

    public void SetSkin(string s)
    {
        skin = s;
        // The skeleton is null until Start runs, so an early call only stores the name.
        if(skeleton != null)
        {
            skeleton.skeleton.SetSkin(skin);
        }
    }

    public void PlaySkill1()
    {
        skeleton.timeScale = 1;

        isPlaySkill1 = true;

        skeleton.state.SetAnimation(0, "Skill_Big_Sword", false);
    }

    public void SetFly(bool fly)
    {
        skeleton.timeScale = 1f;

        // Hidden while flying; when shown again, attachments are reapplied from the equipped
        // items.
        gameObject.SetActive(!fly);

        if (!fly)
        {
            SetWeapon(EquipHeroManager.Instance.GetItemEquipped(EquipType.WEAPON)?.IdCsv ?? -1);

            SetBody(EquipHeroManager.Instance.GetItemEquipped(EquipType.ARMOR)?.IdCsv ?? -1);

            SetHead(EquipHeroManager.Instance.GetItemEquipped(EquipType.HELMET)?.IdCsv ?? -1);
        }
    }
}
