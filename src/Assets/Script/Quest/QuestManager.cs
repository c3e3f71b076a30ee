/*
 * Keeps three active quests drawn from the quest CSV table, stores their ids, targets, progress
 * and rewards in PlayerPrefs, and advances progress when gameplay reports events such as mob
 * kills. Start must run LoadCsv before LoadCurrentQuest, because restoring or drawing quests looks
 * ids up in questDatas. After progress changes or a claim, it posts UPDATE_FINISH_QUEST with
 * whether any active quest has reached its target.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestManager : MonoBehaviour , IListener
{
    #region variable
    private static QuestManager instance = null;

    public static QuestManager Instance
    {
        get { return QuestManager.instance; }
        set { }
    }
    /// <summary>
    /// questDatas holds the whole table, and currentQuest holds the active slots, which Start sizes
    /// to NumQuest.
    /// </summary>
    QuestData[] questDatas;
    QuestData[] currentQuest;
    int NumQuest = 3;
    /// <summary>
    /// Per-quest keys get the quest id appended, e.g. QuestValue12 for quest 12, while QuestId
    /// alone holds the comma-joined ids of the slots.
    /// </summary>
    string KeyQuestCurrent = "QuestId";
    string KeyQuestValue = "QuestValue";
    string KeyQuestCondition = "QuestCondition";
    string KeyQuestEffect = "QuestEffect";

  

    #endregion
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(this);
        }
    }
    void LoadCsv()
    {
        TextAsset file = Resources.Load("CSV/mst_Quest") as TextAsset;
        string[] data = file.text.Split(new char[] { '\n' });
        questDatas = new QuestData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            questDatas[i - 1] = new QuestData(row);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        currentQuest = new QuestData[NumQuest];
        LoadCsv();
        
        
        LoadCurrentQuest();
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);
        CheckQuestFinish();
    }

    private void CheckQuestFinish()
    {
        bool isHave = false;
        for (int j = 0; j < currentQuest.Length; j++)
        {
            if (currentQuest[j].ValueCurrent >= currentQuest[j].ConditionFinal)
            {
                isHave = true;
                break;
            }
        }
        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_FINISH_QUEST, this, isHave);
    }

    void LoadCurrentQuest()
    {
        if (PlayerPrefs.HasKey(KeyQuestCurrent))
        {
            string s = PlayerPrefs.GetString(KeyQuestCurrent);
            // The saved string ends with a comma, e.g. "4,9,2," splits into four parts, and only
            // the first NumQuest are read.
            string[] s_arr = s.Split(new char[] { ',' });
            for (int i = 0; i < currentQuest.Length; i++)
            {
                currentQuest[i] = GetQuestData(int.Parse(s_arr[i]));
                // The saved target replaces the table value, because targets come from
                // CalCondition when a quest is drawn.
                GetQuestCondition(currentQuest[i]);
                GetQuestValue(currentQuest[i]);
            }
        }
        else
        {
            for (int i = 0; i < currentQuest.Length; i++)
            {
                // Each draw sees the slots already filled, so the three quests are distinct.
                currentQuest[i] = GetRandomQuest();
                currentQuest[i].CalCondition();
                SaveQuestCondition(currentQuest[i]);
                SaveQuestValue(currentQuest[i]);
            }
            SaveQuestId();
        }
        
    }
    QuestData GetQuestData(int id)
    {
        for (int i = 0; i < questDatas.Length; i++)
        {
            if (questDatas[i].Id == id)
            {
                return questDatas[i];
            }
        }
        return null;
    }
    QuestData GetRandomQuest()
    {
        // Collects ids of table quests that are in no active slot. Random.Range with ints excludes
        // the upper bound, so any index is valid.
        List<int> lstLock = new List<int>();
        for (int i = 0; i < questDatas.Length; i++)
        {
            if (CheckHaveQuest(questDatas[i].Id))
            {
                lstLock.Add(questDatas[i].Id);
            }
        }
        if (lstLock.Count == 0)
        {
            Debug.LogError("null quest");
            return null;
        }
        int index = Random.Range(0, lstLock.Count);
        return GetQuestData(lstLock[index]);
    }
    /// <summary>
    /// Returns true when the id is free, meaning no non-null slot holds it.
    /// </summary>
    bool CheckHaveQuest(int id)
    {
        for (int i = 0; i < currentQuest.Length; i++)
        {
            if (currentQuest[i] != null && id == currentQuest[i].Id)
            {
                return false;
            }
        }
        return true;
    }
    void SaveQuest()
    {

    }
    void SaveQuestId()
    {
        string s = string.Empty;
        for (int i = 0; i < currentQuest.Length; i++)
        {
            s += string.Format("{0},", currentQuest[i].Id);
        }
        PlayerPrefs.SetString(KeyQuestCurrent, s);
    }
    void SaveQuestCondition(QuestData quest)
    {
        // Values are written with double.ToString and read back with double.Parse, and both use
        // the current culture.
        PlayerPrefs.SetString(KeyQuestCondition + quest.Id, quest.ConditionFinal.ToString());
    }
    void SaveQuestValue(QuestData quest)
    {
        PlayerPrefs.SetString(KeyQuestValue + quest.Id, quest.ValueCurrent.ToString());
        PlayerPrefs.SetString(KeyQuestEffect + quest.Id, quest.EffectFinal.ToString());
    }

    void GetQuestCondition(QuestData quest)
    {
        if (PlayerPrefs.HasKey(KeyQuestCondition + quest.Id))
        {
            // A quest id with no saved entries keeps its table values.
            quest.ConditionFinal = double.Parse(PlayerPrefs.GetString(KeyQuestCondition + quest.Id));
        }
    }
    void GetQuestValue(QuestData quest)
    {
        if (PlayerPrefs.HasKey(KeyQuestValue + quest.Id))
        {
            quest.ValueCurrent = double.Parse(PlayerPrefs.GetString(KeyQuestValue + quest.Id));
        }
        if (PlayerPrefs.HasKey(KeyQuestEffect + quest.Id))
        {
            quest.EffectFinal = double.Parse(PlayerPrefs.GetString(KeyQuestEffect + quest.Id));
        }
    }
    /// <summary>
    /// The claimed quest is still in its slot during the draw, so it can't be redrawn at once. The
    /// replacement's keys and the id list are saved, and the replacement is returned for the UI
    /// row. The method returns null if the id is not active.
    /// </summary>
    public QuestData FinishQuest(QuestData _quest)
    {
        for (int i = 0; i < currentQuest.Length; i++)
        {
            QuestData quest = currentQuest[i];
            if (quest.Id == _quest.Id)
            {
                currentQuest[i] = GetRandomQuest();
                currentQuest[i].CalCondition();
                SaveQuestId();
                SaveQuestCondition(currentQuest[i]);
                SaveQuestValue(currentQuest[i]);
                CheckQuestFinish();
                return currentQuest[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Adds value to every active quest whose ConditionType matches, capped at the target. For
    /// example, target 50 and progress 49 plus 5 gives 50.
    /// </summary>
    public void UpdateQuestValue(QUEST_TYPE TYPE, double value)
    {
        for (int i = 0; i < currentQuest.Length; i++)
        {
            QuestData quest = currentQuest[i];
            if (quest != null && quest.ConditionType == (int)TYPE)
            {
                quest.ValueCurrent += value;
                if (quest.ValueCurrent >= quest.ConditionFinal)
                {
                    quest.ValueCurrent = quest.ConditionFinal;
                }
                SaveQuestValue(quest);

            }
        }
        CheckQuestFinish();
    }
    public QuestData[] GetQuest()
    {
        return currentQuest;
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.RESET_GAME:
                {
                    OnReset();
                }
                break;

        }
    }
    /// <summary>
    /// Every kill counts toward the general kill quest and toward exactly one of boss, rare or
    /// normal, with boss checked first.
    /// </summary>
    public void KillMob(MobData data)
    {
        UpdateQuestValue(QUEST_TYPE.Kill_xxxx_Mobs, 1);
        if (data.IsBoss)
        {
            UpdateQuestValue(QUEST_TYPE.Kill_xxxx_Mob_Boss, 1);
        }
        else if (data.IsRare)
        {
            UpdateQuestValue(QUEST_TYPE.Kill_xxxx_Mob_Rare, 1);
        }
        else
        {
            UpdateQuestValue(QUEST_TYPE.Kill_xxxx_Mob_Normal, 1);
        }
    }
    /// <summary>
    /// Slots not yet replaced still hold old quests while later slots are drawn, so those old
    /// quests are excluded from the new set.
    /// </summary>
    void OnReset()
    {
        for (int i = 0; i < currentQuest.Length; i++)
        {
            currentQuest[i] = GetRandomQuest();
            currentQuest[i].CalCondition();
            SaveQuestCondition(currentQuest[i]);
            SaveQuestValue(currentQuest[i]);
        }
        SaveQuestId();
    }

}
