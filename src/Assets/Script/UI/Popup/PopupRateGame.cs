/*
 * A star-rating popup: choosing stars enables OK. Four or more stars open the store page, and
 * fewer switch to a panel offering feedback by email. Android gets its own rate link, and every
 * other platform gets the iOS one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRateGame : MonoBehaviour
{
    public MyButton BtOk;
    public GameObject reqeust;
    public GameObject rate;
    public Image[] m_Stars;
    public Sprite m_SpriteOn;
    public Sprite m_SpriteOff;
    private int NumStar;
    // Start is called before the first frame update
    void Start()
    {
        SetStart(0);
        // This must follow SetStart(0), which enables OK.
        BtOk.SetEnable(false, false);
        rate.SetActive(true);
        reqeust.SetActive(false);
    }
    public void OnVote()
    {
        if (BtOk.m_IsEnable)
        {
            // For example, 4 or 5 stars go to the store and close the popup, while 1 to 3 show the
            // request panel.
            if (NumStar >= 4)
            {
                GoToShop();
                Destroy(gameObject);
            }
            else
            {
                rate.SetActive(false);
                reqeust.SetActive(true);
            }
        }
    }
    public void GoToShop()
    {
        string Url = Common.UrlRateIos;
        if (Application.platform == RuntimePlatform.Android)
        {
            Url = Common.UrlRateAndroid;
        }

        Application.OpenURL(Url);
    }
    public void SetStart(int num)
    {
        for (int i = 0; i < m_Stars.Length; i++)
        {
            if (i < num)
            {
                m_Stars[i].sprite = m_SpriteOn;
            }
            else
            {
                m_Stars[i].sprite = m_SpriteOff;
            }
        }
        NumStar = num;
        BtOk.SetEnable(true, false);
    }
    public void OnSendEmail()
    {
        SendFeedback();
    }
    public void OnClose()
    {
        Destroy(gameObject);
    }
    void SendFeedback()
    {
        string email = "support@studio.example";
        string subject = MyEscapeURL("");
        string body = ""; 
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        Destroy(gameObject);
    }
    public static string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as '+', and this turns them into %20, the percent form used in
        // mailto fields.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
