/*
 * Builds popups straight from their Resources prefabs onto the scene canvas and checks when a new
 * item's details appear, where each star rating sends the player, and the equipment list. Opened
 * URLs are seen as console lines, so the rating test captures the console and puts it back
 * afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PopupTests : SceneTest
{
    T Open<T>() where T : Component
    {
        // The prefab path is "Popup/" plus the type name, so Open<PopupRateGame>() loads
        // Popup/PopupRateGame. Passing false to SetParent keeps the prefab's local layout.
        T popup = UnityEngine.Object.Instantiate(Resources.Load<T>("Popup/" + typeof(T).Name));
        popup.transform.SetParent(Scene.Canvas, false);
        Engine.Frame(Engine.FrameTime);
        return popup;
    }

    [Fact]
    public void NewEquipShowsEffectAndOptionsAfter3s()
    {
        string[] rows = Resources.Load<TextAsset>("CSV/mst_EquipHero").text.Split('\n');
        Open<PopupGetNewItem>().OnShowNewEquip(new EquipHeroData(rows[3].Split(',')));
        // The panel is still absent at 2.9 s and shown by 3.1 s, which brackets a 3 s delay.
        Engine.Wait(2.9f);
        Assert.Null(GameObject.Find("NewItemPanel"));
        Engine.Wait(0.2f);
        Assert.Equal("Flame Blade", Label("NewItemName"));
        Assert.Equal("All damage: +50%\nCritical damage: +30%\nGold: +20%", Label("NewItemEffect1"));
        Assert.Equal("New!", Label("NewItemTitle"));
    }

    [Fact]
    public void GoodRatesGoToStoreOthersToMail()
    {
        // The finally block restores the console and the platform, so later tests neither write
        // into this buffer nor run as Android.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            PopupRateGame popup = Open<PopupRateGame>();
            // With no star chosen, voting does nothing and the request text does not appear.
            popup.OnVote(); // no star chosen yet
            Assert.Null(GameObject.Find("RequestText"));
            // On Android a five-star vote opens the store link and closes the popup.
            Application.platform = RuntimePlatform.Android;
            popup.SetStart(5);
            popup.OnVote();
            Engine.Frame(Engine.FrameTime);
            Assert.Equal("OpenURL: market://details?id=YOUR_PACKAGE_ID", output.ToString().Trim());
            Assert.Null(GameObject.Find("PopupRateGame(Clone)"));

            popup = Open<PopupRateGame>();
            // A two-star vote hides the rate text and shows the request text, and sending mail
            // opens a mail link.
            popup.SetStart(2);
            popup.OnVote();
            Assert.Null(GameObject.Find("RateText"));
            Assert.NotNull(GameObject.Find("RequestText"));
            popup.OnSendEmail();
            // EndsWith is used because the buffer still holds the first URL.
            Assert.EndsWith("OpenURL: mailto:support@studio.example?subject=&body=", output.ToString().Trim());
        }
        finally
        {
            Console.SetOut(console);
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }

    [Fact]
    public void EquipCharListsAllItems()
    {
        Find<CharacterUI>("CharacterUI").OnShowEquipChar();
        Engine.Frame(Engine.FrameTime);
        // Nine rows are expected. The third row's name, effect and level are joined into one
        // string and checked together.
        ItemEquipChar[] rows = UnityEngine.Object.FindObjectsOfType<ItemEquipChar>();
        Assert.Equal(9, rows.Length);
        Assert.Equal("Charm of Mage: Attack speed +5% Lv. 2", rows[2].lbName.text + ": " + rows[2].lbEffect.text + " " + rows[2].lbLv.text);
    }
}
