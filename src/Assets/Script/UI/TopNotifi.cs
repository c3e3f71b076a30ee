/*
 * Shows a one-line message at the top of the screen for two seconds. A new OnShow call replaces
 * the text and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopNotifi : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static TopNotifi instance = null;

    public static TopNotifi Instance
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

    public GameObject goContent;
    public Text lbContent;
    float timeShow = 0;

    void Awake()
    {
        instance = this;
    }

    public void OnShow(string s)
    {
        lbContent.text = s;
        timeShow = 2;
        goContent.SetActive(true);
    }

    /// <summary>
    /// The countdown runs only while time remains, so the content is hidden once rather than on
    /// every frame after that.
    /// </summary>
    void Update()
    {
        if (timeShow > 0)
        {
            timeShow -= Time.deltaTime;
            if (timeShow <= 0)
            {
                goContent.SetActive(false);
            }
        }
    }
}
