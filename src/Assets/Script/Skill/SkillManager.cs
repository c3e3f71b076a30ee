/*
 * Keeps the skill table and runs skills. At wake it loads CSV/mst_Skill, gives each skill its
 * saved level from PlayerPrefs, calls CalData, and loads the Ico_Skill sprites. ActiveSkill takes
 * the skill's mana through ManaManager and hands the effect to Hero. Skills 2 and 3 are timed:
 * EndSkill keeps them in m_SkillsRunning for their Duration, so they cannot start again until it
 * turns them off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static SkillManager instance = null;

    public static SkillManager Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }
    #endregion

    string KeySkillLv = "SkillLv";
    SkillData[] skillDatas;
    Sprite[] spriteIcons;
    /// <summary>
    /// Holds the timed skills now running. ActiveSkill refuses any skill found in this list.
    /// </summary>
    List<SkillData> m_SkillsRunning = new List<SkillData>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
            spriteIcons = Resources.LoadAll<Sprite>("Ico_Skill");
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Skips the header row. A skill never saved gets level 0, and CalData is called only after
    /// Level has been assigned.
    /// </summary>
    void LoadCsv()
    {
        TextAsset file = Resources.Load("CSV/mst_Skill") as TextAsset;
        string[] data = file.text.Split(new char[] { '\n' });
        skillDatas = new SkillData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            SkillData skill = new SkillData(row);
            skill.Level = PlayerPrefs.GetInt(KeySkillLv + skill.Id, 0);
            skill.CalData();
            skillDatas[i - 1] = skill;
        }
    }

    /// <summary>
    /// Only writes the level to PlayerPrefs under "SkillLv" plus the id. The caller changes Level
    /// itself before calling this.
    /// </summary>
    public void SaveLv(SkillData skill)
    {
        PlayerPrefs.SetInt(KeySkillLv + skill.Id, skill.Level);
    }

    /// <summary>
    /// Counts the skills with a level above zero, which are the only ones ActiveSkill will start.
    /// </summary>
    public int GetNumSkill()
    {
        int num = 0;
        for (int i = 0; i < skillDatas.Length; i++)
        {
            if (skillDatas[i].Level > 0)
            {
                num++;
            }
        }
        return num;
    }

    public SkillData[] GetAllSkill()
    {
        return skillDatas;
    }

    public SkillData GetSkill(int id)
    {
        for (int i = 0; i < skillDatas.Length; i++)
        {
            if (skillDatas[i].Id == id)
            {
                return skillDatas[i];
            }
        }
        return null;
    }

    public Sprite GetIconSkill(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_skill_{0}", id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Checks run in this order: known id, level above zero, not already running, then enough mana.
    /// Only the mana failure shows a message. Skill 1 gets its EffectFinal value and no end
    /// coroutine, so it never enters m_SkillsRunning.
    /// </summary>
    public void ActiveSkill(int id)
    {
        SkillData skill = GetSkill(id);
        if (skill == null || skill.Level == 0 || m_SkillsRunning.Contains(skill))
        {
            return;
        }
        if (ManaManager.Instance.GetMana().ManaValue < skill.ManaFinal)
        {
            TopNotifi.Instance.OnShow("Not enough mana");
            return;
        }
        ManaManager.Instance.UpdateManaValue(-skill.ManaFinal, true);
        switch (id)
        {
            case 1:
                Hero.Instance.ActiveSkill1(skill.EffectFinal);
                break;
            case 2:
                Hero.Instance.Clone(skill, true);
                StartCoroutine(EndSkill(skill));
                break;
            case 3:
                Hero.Instance.ActiveSkill3(true);
                StartCoroutine(EndSkill(skill));
                break;
        }
    }

    /// <summary>
    /// Adds the skill to the running list before waiting, so a second ActiveSkill during the
    /// Duration seconds is refused. Afterwards it removes the skill and turns the effect off: the
    /// clone for skill 2, and skill 3's effect for any other id.
    /// </summary>
    IEnumerator EndSkill(SkillData skill)
    {
        m_SkillsRunning.Add(skill);
        yield return new WaitForSeconds(skill.Duration);
        m_SkillsRunning.Remove(skill);
        if (skill.Id == 2)
        {
            Hero.Instance.Clone(skill, false);
        }
        else
        {
            Hero.Instance.ActiveSkill3(false);
        }
    }
}
