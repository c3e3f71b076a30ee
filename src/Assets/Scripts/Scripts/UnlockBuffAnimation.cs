/*
 * Shows a buff-unlocked message with the effect value, then hides itself after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockBuffAnimation : MonoBehaviour {
    public Text lbContent;
    float timeShow = 0;
    // Use this for initialization
    void Start () {
	
	}
    public void ShowAnimation(BuffData buff)
    {
        lbContent.text = WordManager.GetTextHasValue(buff.WordEffect,buff.EffectBase.ToString());
        // Calling this again while the message is showing restarts the three-second countdown.
        timeShow = 3;
        gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update ()
    {
        timeShow -= Time.deltaTime;
        if (timeShow <= 0)
        {
            gameObject.SetActive(false);
        }
	}
}
