/*
 * Shows one tutorial hint at a time and chains the steps. A step appears only when no hint is
 * showing and its PlayerPrefs key is unset. NextStep marks the key, posts FINISH_TUTORIAL with the
 * step, and then tries the next step, up to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public enum TUTORIAL
{
    SKILL = 4
}

public class TutorialManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static TutorialManager instance = null;

    public static TutorialManager Instance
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

    public GameObject goHint;
    public Text lbHint;

    const int MaxStep = 6;
    // the step whose hint is showing, 0 for none
    int m_Step = 0;

    void Awake()
    {
        instance = this;
    }

    public void ShowTutorial(int step)
    {
        if (m_Step != 0 || PlayerPrefs.HasKey(Common.KeyTutorial + step))
        {
            return;
        }
        m_Step = step;
        lbHint.text = WordManager.GetText(WordManager.GetWordById(100000 + step));
        goHint.SetActive(true);
    }

    public void NextStep()
    {
        if (m_Step == 0)
        {
            return;
        }
        // m_Step is cleared before the chained ShowTutorial call, which would otherwise return
        // early as if a hint were still showing.
        int step = m_Step;
        m_Step = 0;
        goHint.SetActive(false);
        PlayerPrefs.SetInt(Common.KeyTutorial + step, 1);
        EventManager.Instance.PostNotification(EVENT_TYPE.FINISH_TUTORIAL, this, step);
        if (step < MaxStep)
        {
            ShowTutorial(step + 1);
        }
    }
}
