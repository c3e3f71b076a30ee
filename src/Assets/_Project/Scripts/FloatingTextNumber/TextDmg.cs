/*
 * A floating damage label: Show sets the text and makes the label visible for one second, after
 * which Update hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDmg : MonoBehaviour
{
    public Text lbText;
    float timeShow = 0;

    public void Show(string s)
    {
        lbText.text = s;
        timeShow = 1;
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
