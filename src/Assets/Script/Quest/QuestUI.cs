using UnityEngine;

public class QuestUI : MonoBehaviour
{
    public QuestItem[] items;
    // Start is called before the first frame update
    void Start()
    {
        // Slot i of the manager feeds item i, so items.Length must not exceed NumQuest.
        QuestData[] datas = QuestManager.Instance.GetQuest();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetData(datas[i]);
        }
    }
}
