/*
 * Checks the screen at start, killing the first mob by tapping and collecting its coin, data
 * reading under a comma-decimal culture, coins that drop or fly in and add up to their value, and
 * number formatting. CommonTests needs no scene and checks how many coins drop and how times are
 * written.
 */
using System.Globalization;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void SceneLoadsAndShowsTheGame()
    {
        // Left alone for 5 s, a new player's screen does not change: 0 gold, the mob at full HP
        // and no mana.
        Engine.Wait(5);
        Assert.Equal("0", Label("Gold"));
        Assert.Equal("1", Label("HeroLv"));
        Assert.Equal("10/10", Label("MobHp"));
        Assert.Equal("Stage 1 - 1/10", Label("Stage"));
        Assert.Equal("0/0", Label("ManaGauge"));
        Assert.Equal("0", Label("TotalDps"));
    }

    [Fact]
    public void TapsKillTheMobAndATouchedCoinBringsItsGold()
    {
        // Ten taps of 1 damage kill the 10 HP mob and move the stage to wave 2.
        Tap(10);
        Assert.Equal("Stage 1 - 2/10", Label("Stage"));
        SkeletonAnimation hero = Find<SkeletonAnimation>("HeroSpine");
        Assert.Equal("Wait", hero.state.ToString());
        Assert.Equal(1f, hero.timeScale);
        Assert.Equal(0, Gold);
        // This tap lands where the dropped coin is expected, and 6 s later its 4 gold has arrived.
        Engine.Tap(new Vector2(3, -1));
        Engine.Wait(6);
        Assert.Equal(4, Gold);
        Assert.Equal("4", Label("Gold"));
        Restart();
        Assert.Equal("4", Label("Gold"));
        Assert.Equal("Stage 1 - 2/10", Label("Stage"));
    }

    [Fact]
    public void DataWithDecimalPointsReadsTheSameOnACommaLocale()
    {
        // The culture changes before loading, so the data must still read "." as the decimal
        // point, giving -4, 0.8 and 1.5.
        Engine.Quit();
        PlayerPrefs.DeleteAll();
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Load();
        Assert.Equal(-4f, PosManager.Instance.GetPos(1).X);
        Assert.Equal(0.8f, PosManager.Instance.GetPos(1).Y);
        Assert.Equal(1.5f, CharacterManager.Instance.GetCharacterData(2).AtkSpdBase);
    }

    [Fact]
    public void DropAndFlySplitAValueIntoCoinsThatAddUp()
    {
        // A value of 17.2 split over 5 coins brings 18 gold in total, so the fraction is rounded
        // up.
        PoolCoin.Instance.DropCoin(new Vector3(-5, -5, 0), (int)RESOURCE_TYPE.GOLD, 17.2, 5);
        Assert.Equal(5, Object.FindObjectsOfType<CoinDrop>().Length);
        Engine.Wait(13);
        Assert.Equal(18, Gold);
        // Flying gems are added directly, 23 across 10 coins, and the gem counter at the top is
        // shown.
        PoolCoinFly.Instance.MoveDirect(Vector3.zero, (int)RESOURCE_TYPE.GEM, 23, 10, true);
        Assert.NotNull(GameObject.Find("GemTop"));
        Engine.Wait(8);
        Assert.Equal(23, ResourceManager.Instance.GetResource((int)RESOURCE_TYPE.GEM).ValueCurrent);
    }

    [Fact]
    public void CarryWritesNumbersWithTheirUnit()
    {
        // Values below 1000 are written plainly, then K and M are used, and 1e15 becomes "1aa".
        // Percent multiplies by 100, and Convert1 splits the number from its unit, so 999999
        // rounds up to 1 and M.
        Assert.Equal("0.5", Carry.Convert(0.5));
        Assert.Equal("999", Carry.Convert(999));
        Assert.Equal("1.5K", Carry.Convert(1500));
        Assert.Equal("2M", Carry.Convert(2e6));
        Assert.Equal("1aa", Carry.Convert(1e15));
        Assert.Equal("150%", Carry.ConvertToPercent(1.5));
        MyString s = Carry.Convert1(999999);
        Assert.Equal("1", s.s1);
        Assert.Equal("M", s.s2);
    }
}

public class CommonTests
{
    [Fact]
    public void NumberOfCoinsFollowsTheMobAndTheValue()
    {
        // The count depends on the value and the flags. Only the two-flag case with value 5 is
        // random, between 3 and 4; every other case is fixed.
        Assert.Equal(2, Common.GetNumCoin(1, 4, true, true, true));
        Assert.Equal(5, Common.GetNumCoin(1, 5, true, true, true));
        Assert.Equal(4, Common.GetNumCoin(1, 4, true, true, false, true));
        Assert.Equal(10, Common.GetNumCoin(1, 5, true, true, false, true));
        Assert.Equal(1, Common.GetNumCoin(1, 4, true, true));
        Assert.InRange(Common.GetNumCoin(1, 5, true, true), 3, 4);
        Assert.Equal(1, Common.GetNumCoin(1, 4, true));
        Assert.Equal(5, Common.GetNumCoin(1, 5, true));
        Assert.Equal(10, Common.GetNumCoin(1, 5, false));
    }

    [Fact]
    public void TimeIsWrittenInHoursMinutesAndSeconds()
    {
        // Both 3661 s and 0 s show one second more than given (01:01:02 and 00:00:01), while
        // ConvetToTime rounds 59.5 s up to 01:00.
        Assert.Equal("01:01:02", Common.ConvetToHour(3661f));
        Assert.Equal("00:00:01", Common.ConvetToHour(0));
        Assert.Equal("01:00", Common.ConvetToTime(59.5f));
    }
}
