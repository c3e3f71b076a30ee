/*
 * Lets code subscribe to a button click. OnClickButton raises OnClick and does nothing when there
 * are no subscribers.
 */
using UnityEngine;

public class MyButtonEvent : MonoBehaviour
{
    public delegate void OnButtonClick();
    public event OnButtonClick OnClick;

    public void OnClickButton()
    {
        if (OnClick != null)
        {
            OnClick();
        }
    }
}
