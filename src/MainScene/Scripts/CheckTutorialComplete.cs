/*
 * Keeps this object hidden until tutorial step 3 is finished: at Start it shows if that step's key
 * exists, otherwise it hides and waits for FINISH_TUTORIAL with step 3.
 */
using UnityEngine;

public class CheckTutorialComplete : MonoBehaviour,IListener {
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey(string.Format("{0}{1}", Common.KeyTutorial, 3)))
        {
            gameObject.SetActive(true);
        }
        else
        {
            EventManager.Instance.AddListener(EVENT_TYPE.FINISH_TUTORIAL, this);
            gameObject.SetActive(false);
        }
	}

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.FINISH_TUTORIAL)
        {
            int step = (int)param;
            if (step == 3)
            {
                gameObject.SetActive(true);
            }
        }
    }
}
