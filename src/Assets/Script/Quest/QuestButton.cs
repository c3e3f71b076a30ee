/*
 * Shows the quest button only after the skill tutorial is finished, opens the quest popup on
 * click, and toggles a highlight animation from quest-finish notifications. The
 * UPDATE_FINISH_QUEST listener is added in Awake so it is already registered when QuestManager
 * posts from its Start.
 */
using UnityEngine;

public class QuestButton : MonoBehaviour ,IListener
{
    public MyButtonEvent bt;
    public GameObject animation;
    // Start is called before the first frame update
    void Awake()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_FINISH_QUEST, this);
    }
    private void Start()
    {
        bt.OnClick += Bt_OnClick;
        // Without the tutorial key the button hides itself and waits for FINISH_TUTORIAL with the
        // skill id; the click handler stays attached.
        if (!PlayerPrefs.HasKey(Common.KeyTutorial + (int)TUTORIAL.SKILL))
        {
            EventManager.Instance.AddListener(EVENT_TYPE.FINISH_TUTORIAL, this);
            gameObject.SetActive(false);
            return;
        }
    }

    private void Bt_OnClick()
    {
        UiManager.Instance.ShowPopupQuest();
    }


    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.FINISH_TUTORIAL)
        {
            if ((int)param == (int)TUTORIAL.SKILL)
            {
                gameObject.SetActive(true);
            }
        }
        if (Event_Type == EVENT_TYPE.UPDATE_FINISH_QUEST)
        {
            animation.SetActive((bool)param);
        }
    }
}
