/*
 * Fills each SkillItem slot with the skill at the same index, and refreshes every slot's button
 * whenever resources or hero data change.
 */
using UnityEngine;

public class SkillUI : MonoBehaviour, IListener
{
    public SkillItem[] items;

    void Start()
    {
        SkillData[] datas = SkillManager.Instance.GetAllSkill();
        for (int i = 0; i < items.Length; i++)
        {
            // Slots past the end of the skill table get null. For example, 4 slots and 3 skills
            // leave the last slot with null.
            items[i].UpdateData(i < datas.Length ? datas[i] : null);
        }
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESOURCE, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_HERO_DATA, this);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_RESOURCE:
            case EVENT_TYPE.UPDATE_HERO_DATA:
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].UpdateButtonUI();
                }
                break;
        }
    }
}
