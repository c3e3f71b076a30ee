/*
 * Shows a text popup by activating its object, then destroys it after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpBuffAnimation : MonoBehaviour
{
    public Text lbContent;

    public void Show(string s)
    {
        lbContent.text = s;
        gameObject.SetActive(true);
        Destroy(gameObject, 2f);
    }
}
