/*
 * Checks the mana video: it is refused while mana is full, pausing after spending mana schedules
 * one notification, and watching refills mana, clears the notification and starts a countdown that
 * continues after a restart.
 */
using UnityEngine;
using Xunit;

public class VideoTests : SceneTest
{
    [Fact]
    public void AVideoRefillsTheManaThenTheButtonCountsDown()
    {
        PlayerPrefs.SetInt("SkillLv1", 1);
        // The skill is learnt and tutorial step 6 is marked done before the restart, so the game
        // loads with both saved.
        PlayerPrefs.SetInt(Common.KeyTutorial + 6, 1);
        Restart();
        Engine.Frame(Engine.FrameTime);
        MyButtonEvent watch = Find<MyButtonEvent>("RecoveryMana");
        watch.OnClickButton();
        Assert.Equal("Mana is full", Label("Notification"));

        SkillManager.Instance.ActiveSkill(1);
        Engine.Pause();
        // Pausing while mana is below its maximum schedules exactly one notification. Refilling
        // through the video clears it.
        Assert.Single(UM_NotificationController.Instance.Scheduled);
        Engine.Resume();
        watch.OnClickButton();
        Engine.Frame(Engine.FrameTime);
        Assert.Equal("Watch a video to refill your mana?", Label("VideoContent"));
        Find<MyButtonEvent>("BtVideoOk").OnClickButton();
        Assert.Equal(50, ManaManager.Instance.GetMana().ManaValue);
        Assert.Empty(UM_NotificationController.Instance.Scheduled);
        Engine.Wait(10);
        // Ten seconds into a five-minute countdown, 290 s are left, and the clock shows one second
        // more: 00:04:51.
        Assert.Equal("00:04:51", Label("VideoButton"));

        Restart();
        Engine.Frame(Engine.FrameTime);
        // After a restart the countdown carries on from the saved time and still reads under five
        // minutes.
        Assert.StartsWith("00:04:", Label("VideoButton"));
    }
}
