/*
 * Opens the name popup through the hero detail screen and checks that a saved name is trimmed,
 * shown in both name labels and kept after a restart, while empty or blank names are refused with
 * a notice and leave the popup open.
 */
using UnityEngine;
using Xunit;

public class NameTests : SceneTest
{
    /// <summary>
    /// Each click instantiates a prefab clone, so a frame runs before the clone can be found by its
    /// "(Clone)" name.
    /// </summary>
    static PopupPlayerName OpenNamePopup()
    {
        Find<ItemHero>("ItemHero").OnShowDetail();
        Engine.Frame(Engine.FrameTime);
        Find<HeroDetail>("HeroDetail(Clone)").OnEditName();
        Engine.Frame(Engine.FrameTime);
        return Find<PopupPlayerName>("PopupPlayerName(Clone)");
    }

    [Fact]
    public void SavedNameShowsAndComesBack()
    {
        PopupPlayerName popup = OpenNamePopup();
        // The spaces around the name check that Save trims it.
        popup.txtName.text = " Aria ";
        popup.Save();
        Engine.Frame(Engine.FrameTime);
        Assert.Null(GameObject.Find("PopupPlayerName(Clone)"));
        Assert.Equal("Aria", Label("PlayerName"));
        Assert.Equal("Aria", Label("DetailName"));

        Restart();
        Assert.Equal("Aria", Label("PlayerName"));
        // After a restart the popup shows the saved name as its placeholder.
        Assert.Equal("Aria", OpenNamePopup().lbPlaceholder.text);
    }

    [Fact]
    public void EmptyOrBlankNameIsRefused()
    {
        PopupPlayerName popup = OpenNamePopup();
        // An empty string and a run of spaces must both be refused the same way, and after each
        // try the player name label stays empty.
        foreach (string name in new[] { "", "   " })
        {
            Engine.Wait(2.5f); // the last notice is gone
            popup.txtName.text = name;
            popup.Save();
            Engine.Frame(Engine.FrameTime);
            Assert.Equal("Name is empty", Label("Notification"));
            Assert.NotNull(GameObject.Find("PopupPlayerName(Clone)"));
            Assert.Equal("", Label("PlayerName"));
        }
    }
}
