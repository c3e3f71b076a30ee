/*
 * Opens popups by loading a prefab by name from Resources/Popup, instantiating it under m_Canvas,
 * and passing data into it where that popup takes some.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    #region SINGLETON PATTERN
    private static UiManager instance = null;

    public static UiManager Instance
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

    public Transform m_Canvas;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Every call makes a new instance, so opening the same popup twice gives two copies. Passing
    /// false to SetParent keeps the prefab's local layout under the canvas.
    /// </summary>
    T ShowPopup<T>(string name) where T : Component
    {
        T popup = Instantiate(Resources.Load("Popup/" + name, typeof(T))) as T;
        popup.transform.SetParent(m_Canvas, false);
        return popup;
    }

    public void ShowPopupChangeName()
    {
        ShowPopup<PopupPlayerName>("PopupPlayerName");
    }

    public void ShowPopupHeroDetail(HeroData hero)
    {
        ShowPopup<HeroDetail>("HeroDetail").SetData(hero);
    }

    public void ShowPopupQuest()
    {
        ShowPopup<QuestUI>("QuestUI");
    }

    public void ShowPopupVideoAds(string title, string content, int id)
    {
        ShowPopup<PopupVideoAds>("PopupVideoAds").ShowPopup(title, content, id);
    }

    public void ShowPopupEquipChar()
    {
        ShowPopup<PopupEquipChar>("PopupEquipChar");
    }
}
