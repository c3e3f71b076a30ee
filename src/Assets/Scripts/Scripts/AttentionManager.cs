/*
 * Singleton that shows or hides the goTabCharacter object on the character tab. The Instance slot
 * goes to the last instance to wake.
 */
using UnityEngine;

public class AttentionManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static AttentionManager instance = null;

    public static AttentionManager Instance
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

    public GameObject goTabCharacter;

    void Awake()
    {
        instance = this;
    }

    public void ShowAttentionTabCharacter(bool isShow)
    {
        goTabCharacter.SetActive(isShow);
    }
}
