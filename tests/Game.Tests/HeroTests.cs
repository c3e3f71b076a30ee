/*
 * Drives the hero's level-up through the scene and checks the gold cost, the damage and its buff
 * thresholds, the tutorial steps and the saved level, then tests buff lookups and effect values
 * directly. Each test starts as a new player built by SceneTest, so the hero is at level 1 with 0
 * gold.
 */
using UnityEngine;
using Xunit;

public class HeroTests : SceneTest
{
    [Fact]
    public void LevelUpPaysItsCostAndTheFirstBuffDoublesTheDamage()
    {
        ItemHero item = Find<ItemHero>("ItemHero");
        HeroData hero = Hero.Instance.GetHeroData();
        // With 0 gold this level-up is expected to change nothing: the level stays 1 and no
        // tutorial hint appears yet.
        item.OnLvUP();
        Assert.Equal(1, hero.Lv);
        Assert.Null(GameObject.Find("TutorialHint"));

        // Giving gold is what brings up the tutorial hint. The cost is read before the call so the
        // gold check uses the price of this level.
        SetGold(1000);
        Assert.Equal("You have gold: level your hero up", Label("TutorialHint"));
        double cost = hero.CostFinal;
        item.OnLvUP();
        Assert.Equal(2, hero.Lv);
        Assert.Equal(1000 - cost, Gold);
        Assert.Equal("2", Label("HeroLv"));
        Assert.Equal("2", Label("HeroDmg"));
        // Eight more level-ups take the hero from 2 to 10, the first buff level. Damage equals the
        // level (Lv 2 shows 2), and the buff doubles it: 10 × 2 = 20, shown as 200%.
        for (int i = 2; i < 10; i++)
        {
            item.OnLvUP();
        }
        Assert.Equal(20, hero.AtkFinal);
        Assert.Equal("X2 DPS", Label("UpBuffText").Replace("\n", " "));
        Assert.Equal("200%", Label("HeroDamageRate"));
        Assert.Equal("10", Label("StatsValue2"));
        // Each tutorial step from 2 to 6 is saved as a PlayerPrefs key made of KeyTutorial
        // followed by the step number.
        for (int step = 2; step <= 6; step++)
        {
            Assert.True(PlayerPrefs.HasKey(Common.KeyTutorial + step));
        }
        // One frame must run before the quest button and the character tab exist.
        Engine.Frame(Engine.FrameTime);
        Assert.NotNull(GameObject.Find("QuestButton"));
        Assert.NotNull(GameObject.Find("CharacterTab"));

        item.OnShowDetail();
        Assert.Equal("10", Label("DetailLv"));
        Assert.Equal("20", Label("DetailDps"));
        Assert.Equal("Next buff: DPS +100% at Lv 25", Label("DetailNextBuff"));
        // The gauge is empty because level 10 sits exactly on the previous buff, at the start of
        // the stretch from 10 to 25.
        Assert.Equal(0, Find<UnityEngine.UI.Image>("DetailBuffGauge").fillAmount);

        Restart();
        Assert.Equal(10, Hero.Instance.GetHeroData().Lv);
        Assert.Equal(20, Hero.Instance.GetHeroData().AtkFinal);
    }

    [Fact]
    public void HeroBuffsAreFoundAndCrossedByLevel()
    {
        BuffManager buffs = BuffManager.Instance;
        // The previous buff lies below the level and the next one strictly above it: level 10
        // looks ahead to 25. Level 9 has no previous buff and level 800 has no next one.
        Assert.Null(buffs.GetPreBuffHero(9));
        Assert.Equal(10, buffs.GetNextBuffHero(9).ConditionLv);
        Assert.Equal(10, buffs.GetPreBuffHero(24).ConditionLv);
        Assert.Equal(25, buffs.GetNextBuffHero(10).ConditionLv);
        Assert.Null(buffs.GetNextBuffHero(800));
        // The factor counts the buffs crossed between the two levels: none from 10 to 24 gives 1,
        // the Lv 10 buff gives 2, and both buffs give 3, so each crossed buff adds one rather than
        // multiplying.
        Assert.Equal(1, buffs.GetValueUpHeroBuff(10, 24));
        Assert.Equal(2, buffs.GetValueUpHeroBuff(9, 10));
        Assert.Equal(3, buffs.GetValueUpHeroBuff(1, 25));
    }

    [Fact]
    public void EffectValueAddsRemovesAndResets()
    {
        // Effect 301 at index 0 starts at 1: adding 1.5 gives 2.5, removing 0.5 gives 2, and
        // OnNewReset puts it back to 1.
        EffectData effect = EffectManager.Instance.GetEffectData(301, 0);
        EffectManager.Instance.UpdateEffect(301, 0, 1.5f);
        Assert.Equal(2.5f, effect.EffectValue);
        EffectManager.Instance.RemoveEffect(301, 0, 0.5f);
        Assert.Equal(2f, effect.EffectValue);
        EffectManager.Instance.OnNewReset();
        Assert.Equal(1f, effect.EffectValue);
    }
}
