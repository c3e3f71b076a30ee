/*
 * Scene tests of how worn equipment sets attachments on the hero's Spine skeleton. Look reads nine
 * fixed slots into one string, with - for an empty slot. The tests cover items taken from the
 * mst_EquipHero CSV, the shadow clone copying the look, the default look, and looks restored from
 * saved PlayerPrefs after a restart.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class EquipTests : SceneTest
{
    static readonly string[] Slots = { "52_weapon", "42_UpperBody", "31_Rhand", "32_Lhand", "51_Rleg", "52_Lleg", "14_front_HAT", "15_back_HAT", "12_fronthair" };

    static string Look(string obj)
    {
        var s = Find<SkeletonAnimation>(obj).skeleton;
        return string.Join(" ", Slots.Select(slot => s.GetAttachment(slot) ?? "-"));
    }

    /// <summary>
    /// Takes the CSV line whose index is the id and splits it on commas, with no handling of
    /// quotes.
    /// </summary>
    static EquipHeroData Item(int id) => new EquipHeroData(Resources.Load<TextAsset>("CSV/mst_EquipHero").text.Split('\n')[id].Split(','));

    [Fact]
    public void WornItemsDressTheHeroAndItsShadow()
    {
        foreach (int id in new[] { 2, 5, 8 })
            Hero.Instance.SetEquip(Item(id));
        string look = "52_weapon02 42_UpperBody02 31_Rhand02 32_Lhand02 51_Rleg02 52_Lleg02 14_front_HAT02 15_back_HAT02 12_fronthair2";
        Assert.Equal(look, Look("HeroSpine"));
        SkillData skill = SkillManager.Instance.GetSkill(2);
        skill.Level = 1;
        Hero.Instance.Clone(skill, true);
        Assert.Equal(look, Look("HeroShadow"));
        Hero.Instance.SetEquip(Item(7));
        // A later helmet replaces only the head slots: the front hat and hair change, and the back
        // hat slot becomes empty.
        Assert.EndsWith("52_Lleg02 14_front_HAT01 - 12_fronthair3", Look("HeroSpine"));
    }

    [Fact]
    public void DefaultLookThenSavedItemsDressNextRun()
    {
        Assert.Equal("52_weapon3 42_UpperBody 31_Rhand 32_Lhand 51_Rleg 52_Lleg 14_front_HAT4 - 12_fronthair", Look("HeroSpine"));
        PlayerPrefs.SetInt("Equipped" + (int)EquipType.WEAPON, 3);
        PlayerPrefs.SetInt("Equipped" + (int)EquipType.ARMOR, 3); // not an armour: ignored
        PlayerPrefs.SetInt("Equipped" + (int)EquipType.HELMET, 10);
        Restart();
        string look = "52_weapon03 42_UpperBody 31_Rhand 32_Lhand 51_Rleg 52_Lleg 14_front_HAT04 15_back_HAT04 12_fronthair3";
        Assert.Equal(look, Look("HeroSpine"));
        // Flying and then landing must leave the restored look unchanged.
        Hero.Instance.SetFly(true);
        Hero.Instance.SetFly(false);
        Assert.Equal(look, Look("HeroSpine"));
    }
}
