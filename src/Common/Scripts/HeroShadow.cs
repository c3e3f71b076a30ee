/*
 * Runs the shadow clone that auto-attacks at a rate set by a skill, using the hero's stats and
 * copying its current equipment look. Active turns it on or off, resets the timer, sets the
 * interval and copies attachments from Hero.Instance. Update then deals one hit per interval while
 * tapping is allowed.
 */
using UnityEngine;
using Spine.Unity;

public class HeroShadow : MonoBehaviour
{
    [SpineAnimation]
    public string AtkSpine;

    public float Speed;

    public SkeletonAnimation skeleton;

    private HeroData m_HeroData;

    bool isClone = false;

    float timeTap;
    float frameTap;

    void Start()
    {
        Renderer r = gameObject.GetComponent<Renderer>();
        // A larger x + y sorts further back: a position of (1, 2) gives 1000 - 300 = 700.
        r.sortingOrder = (int)(1000f - (transform.position.x * 100f + transform.position.y * 100f));

        Time.timeScale = 1;

        skeleton.skeleton.SetSkin("EF2");

        skeleton.timeScale = Speed;
    }

    public void Active(SkillData skill, HeroData heroData, bool isActive)
    {
        gameObject.SetActive(isActive);

        timeTap = 0;
        // EffectFinal is hits per second: an effect of 5 gives one hit every 0.2 seconds.
        frameTap = 1f / skill.EffectFinal;

        // This is the same HeroData object Hero holds, so stat changes made there apply to later
        // clone hits.
        m_HeroData = heroData;

        SetAttachment();
    }

    void Update()
    {
        timeTap += Time.deltaTime;
        if (timeTap >= frameTap && StageManager.Instance.IsCanTap)
        {
            float critValue = 1f;

            int random = UnityEngine.Random.Range(0, 100);
            // Same crit roll as Hero.Attack, but clone crits are not reported to StatsManager.
            if (random < m_HeroData.CritRateFinal * 100)
            {
                critValue = m_HeroData.CritEffectFinal;
            }

            double atk = m_HeroData.AtkFinal * critValue;

            StageManager.Instance.Attack(atk, true);

            // Sound tap
            SoundScripts.Instance.PlaySoundTap();

            // The timer resets to 0, so time beyond the interval does not carry into the next hit.
            timeTap = 0;
        }
    }

    private void SetAttachment()
    {
        SetWeapon();
        SetBody();
        SetHead();
    }

    public void SetBody()
    {
        // Body names come from HeroSpine in the slot order it stores: upper body, right hand, left
        // hand, right leg, left leg.
        string[] body = Hero.Instance.GetBody();
        skeleton.skeleton.SetAttachment("42_UpperBody", body[0]);
        skeleton.skeleton.SetAttachment("31_Rhand", body[1]);
        skeleton.skeleton.SetAttachment("32_Lhand", body[2]);
        skeleton.skeleton.SetAttachment("51_Rleg", body[3]);
        skeleton.skeleton.SetAttachment("52_Lleg", body[4]);
    }

    public void SetWeapon()
    {
        string weapon = Hero.Instance.GetWeapon();
        skeleton.skeleton.SetAttachment("52_weapon", weapon);
    }

    public void SetHead()
    {
        string[] head = Hero.Instance.GetHead();
        skeleton.skeleton.SetAttachment("14_front_HAT", head[0]);
        // An empty back-hat name clears that slot.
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
}
