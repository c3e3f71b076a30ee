/*
 * Shows one quest row: progress as current/target, the reward amount, and the name with the target
 * filled in. The claim button is enabled once the target is reached. Claiming launches the reward
 * fly-out, asks QuestManager to replace the quest, and redraws this row with the replacement.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestItem : MonoBehaviour
{
    public Text lbName;
    public Text lbValue;
    public MyButton BtGet;
    public Text lbValueGet;
    QuestData m_Data;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void SetData(QuestData quest)
    {
        m_Data = quest;
        m_Data.CalEffectFinal();
        lbValue.text = string.Format("{0}/{1}", Carry.Convert(m_Data.ValueCurrent), Carry.Convert(m_Data.ConditionFinal));
        lbValueGet.text = Carry.Convert(m_Data.EffectFinal);
        lbName.text = WordManager.GetTextHasValue(m_Data.WordName,Carry.Convert(m_Data.ConditionFinal));
        CheckButton();
    }
    void CheckButton()
    {
        // UpdateQuestValue caps ValueCurrent at ConditionFinal, so equality is the usual finished
        // state.
        if (m_Data.ValueCurrent >= m_Data.ConditionFinal)
        {
            BtGet.SetEnable(true, false);
        }
        else
        {
            BtGet.SetEnable(false, false);
        }
    }
    public void GetValue()
    {
        if (BtGet.m_IsEnable)
        {
            PoolCoinFly.Instance.MoveDirect(BtGet.transform.position, m_Data.EffectId, m_Data.EffectFinal, 10, true);
            QuestData quest = QuestManager.Instance.FinishQuest(m_Data);
            SetData(quest);
            SoundScripts.Instance.PlaySoundLvUp();
        }
    }

}
