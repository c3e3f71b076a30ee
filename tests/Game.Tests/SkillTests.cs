/*
 * Checks that skill 1 unlocks at hero level 3, is learnt with gold and spends mana; that the clone
 * skill attacks for a limited time; and that mana stays within its bounds and recovers each minute
 * and while away. Some tests write a skill level into PlayerPrefs and restart, so the skill loads
 * already learnt.
 */
using System;
using UnityEngine;
using Xunit;

public class SkillTests : SceneTest
{
    static ManaData Mana
    {
        get { return ManaManager.Instance.GetMana(); }
    }

    [Fact]
    public void ASkillUnlocksWithTheHeroIsLearntWithGoldAndUsedWithMana()
    {
        SkillItem item = Find<SkillItem>("SkillItem1");
        SkillData skill = SkillManager.Instance.GetSkill(1);
        SetGold(1000);
        Assert.Equal("Unlock at Lv 3", item.lbUnlock.text);
        // Below level 3, learning and using the skill do nothing: its level stays 0 and no notice
        // is shown.
        item.OnLvUp();
        Assert.Equal(0, skill.Level);
        SkillManager.Instance.ActiveSkill(1);
        Assert.Null(GameObject.Find("Notification"));

        // Two level-ups take the hero from 1 to 3, which unlocks learning.
        Find<ItemHero>("ItemHero").OnLvUP();
        Find<ItemHero>("ItemHero").OnLvUP();
        Assert.Equal("Learn", item.lbUnlock.text);
        double gold = Gold;
        item.OnLvUp();
        Assert.Equal(1, skill.Level);
        // Learning costs 30 gold and fills the mana gauge to 50/50.
        Assert.Equal(gold - 30, Gold);
        Assert.Equal("50/50", Label("ManaGauge"));

        SkillManager.Instance.ActiveSkill(1);
        // One use costs 20 mana (50 → 30). The stage moves on between 1.7 s and 1.9 s, once the
        // mob is killed.
        Assert.Equal(30, Mana.ManaValue);
        Engine.Wait(1.7f);
        Assert.Equal("Stage 1 - 1/10", Label("Stage"));
        Engine.Wait(0.2f);
        Assert.Equal("Stage 1 - 2/10", Label("Stage"));

        // The second use takes mana from 30 to 10. The third is refused with a notice because 10
        // is less than the 20 cost.
        SkillManager.Instance.ActiveSkill(1);
        SkillManager.Instance.ActiveSkill(1);
        Assert.Equal(10, Mana.ManaValue);
        Assert.Equal("Not enough mana", Label("Notification"));
    }

    [Fact]
    public void TheShadowCloneTapsForItsDuration()
    {
        PlayerPrefs.SetInt("SkillLv2", 1);
        Restart();
        SkillManager.Instance.ActiveSkill(2);
        // Skill 2 costs 30 mana (50 → 20), and within 1 s the clone brings the mob below its 10
        // HP.
        Assert.Equal(20, Mana.ManaValue);
        Engine.Wait(1);
        Assert.True(MobHp < 10);
        // Mana is raised back to 50, and using the skill again while the clone is out spends
        // nothing. The clone is still present at 9 s and gone at 11 s.
        ManaManager.Instance.UpdateManaValue(30);
        SkillManager.Instance.ActiveSkill(2);
        Assert.Equal(50, Mana.ManaValue);
        Engine.Wait(8);
        Assert.NotNull(GameObject.Find("HeroShadow"));
        Engine.Wait(2);
        Assert.Null(GameObject.Find("HeroShadow"));
    }

    [Fact]
    public void ManaStaysWithinItsMaxAndRecoversEachMinuteAndWhileAway()
    {
        PlayerPrefs.SetInt("SkillLv1", 1);
        Restart();
        // Mana is clamped between 0 and the maximum of 50.
        ManaManager.Instance.UpdateManaValue(-1000);
        Assert.Equal(0, Mana.ManaValue);
        ManaManager.Instance.UpdateManaValue(1000);
        Assert.Equal(50, Mana.ManaValue);
        ManaManager.Instance.UpdateManaValue(-10);
        Engine.Wait(61);
        // After 61 s, mana has grown from 40 to 41: one point per minute.
        Assert.Equal(41, Mana.ManaValue);

        Engine.Quit();
        // TimeOut holds the quit time as a binary DateTime. Setting it 3 minutes in the past makes
        // loading add 3 mana, so 41 becomes 44.
        PlayerPrefs.SetString("TimeOut", DateTime.UtcNow.AddMinutes(-3).ToBinary().ToString());
        Load();
        Assert.Equal(44, Mana.ManaValue);
    }
}
