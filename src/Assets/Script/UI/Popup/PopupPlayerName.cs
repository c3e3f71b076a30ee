/*
 * Lets the player enter a display name. The placeholder shows the current name from the auth
 * manager, or a prompt when that name is null or blank. Save sends the trimmed input on and closes
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupPlayerName : MonoBehaviour
{
    public InputField txtName;
    public Text lbPlaceholder;
    public MyButton BtSave;
    public delegate void ChangeNameEvent();
    public event ChangeNameEvent OnComplete;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayFabAuthManager.Instance.PlayerName == null || PlayFabAuthManager.Instance.PlayerName.Trim() == string.Empty)
        {
            lbPlaceholder.text = "Enter Name";
        }
        else
        {
            lbPlaceholder.text = PlayFabAuthManager.Instance.PlayerName;
        }
    }
    public void Save()
    {
        // Input of only whitespace counts as empty and keeps the popup open.
        string name = txtName.text.Trim();
        if (name == string.Empty)
        {
            TopNotifi.Instance.OnShow("Name is empty");
            return;
        }
        PlayFabAuthManager.Instance.OnChangeName(name);
        Destroy(gameObject);
    }
    
}
