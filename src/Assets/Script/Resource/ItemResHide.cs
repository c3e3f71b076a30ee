/*
 * Shows its GameObject for two seconds after each Show call, counts down in Update, and hides
 * itself when the time runs out.
 */
using UnityEngine;

public class ItemResHide : MonoBehaviour
{
    float timeShow = 0;

    public void Show()
    {
        timeShow = 2;
        gameObject.SetActive(true);
    }

    void Update()
    {
        timeShow -= Time.deltaTime;
        if (timeShow <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
