/*
 * Asks the player to confirm watching a video. ShowPopup sets the texts and the completion id, OK
 * closes and asks AdsManager to play with that id, and Cancel just closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupVideoAds : MonoBehaviour
{
    public Text lbContent;
    public Text lbTitle;
    public MyButtonEvent BtCancel;
    public MyButtonEvent BtOk;
    int IdComplete;
    // Start is called before the first frame update
    void Start()
    {
        BtOk.OnClick += BtOk_OnClick;
        BtCancel.OnClick += BtCancel_OnClick;
    }

    private void BtCancel_OnClick()
    {
        Destroy(gameObject);
    }

    private void BtOk_OnClick()
    {
        // Destroy takes effect at the end of the frame, so IdComplete can still be read by the
        // call below.
        Destroy(gameObject);
        AdsManager.Instance.ShowVideoAds(IdComplete);
    }

    public void ShowPopup(string title,string s,int Id)
    {
        IdComplete = Id;
        lbContent.text = s;
        lbTitle.text = title;
    }
}
