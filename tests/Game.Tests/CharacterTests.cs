/*
 * Scene tests of hiring and levelling characters. The first test buys levels with gold, checks the
 * DPS label, and sees the mob's hp fall without further input. It then checks that new rows
 * unlock, that the second character fires projectiles, and that hires survive a restart. The
 * second test checks how buffs multiply damage.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest
{
    [Fact]
    public void HiredCharactersAttackByThemselvesAndComeBack()
    {
        SetGold(1000);
        ItemCharacter[] rows = Object.FindObjectsOfType<ItemCharacter>();
        Assert.Single(rows);
        Assert.NotNull(GameObject.Find("CharacterTabBadge"));
        rows[0].OnLvUp();
        // The first level costs 20 gold.
        Assert.Equal(980, Gold);
        Assert.Equal("2", Label("TotalDps"));
        Engine.Wait(1.1f);
        double hp = MobHp;
        // The hp must drop during this later wait, which shows the attacks repeat on their own.
        Engine.Wait(2);
        Assert.True(MobHp < hp);

        rows = Object.FindObjectsOfType<ItemCharacter>();
        Assert.Equal(2, rows.Length);
        Assert.False(rows[0].Unlock());
        rows[1].OnLvUp();
        bool shot = false;
        // Steps up to 80 frames and stops at the first frame in which any projectile exists.
        for (int i = 0; i < 80 && !shot; i++)
        {
            Engine.Frame(Engine.FrameTime);
            shot = Object.FindObjectsOfType<ProjectileScript>().Length > 0;
        }
        Assert.True(shot);
        Assert.Equal(3, Object.FindObjectsOfType<ItemCharacter>().Length);

        // After a restart, both hired characters are back in the scene and all three rows remain.
        Restart();
        Assert.Equal(2, Object.FindObjectsOfType<CharacterScripts>().Length);
        Assert.Equal(3, Object.FindObjectsOfType<ItemCharacter>().Length);
    }

    [Fact]
    public void CommonAndPersonalBuffsMultiplyACharactersDamage()
    {
        SetGold(1e6);
        ItemCharacter row = Object.FindObjectsOfType<ItemCharacter>()[0];
        for (int i = 0; i < 10; i++)
        {
            row.OnLvUp();
        }
        // AtkBase 2 x Lv 10 x own damage: 1 + 0.5 (personal buff at Lv 5) + 1 (common buff at Lv 10)
        Assert.Equal(50, CharacterManager.Instance.GetCharacterData(1).AtkFinal, 6);
        Assert.False(row.m_ParentBuff.GetChild(0).GetComponent<ItemBuff>().shadowObj.activeSelf);
        Assert.True(row.m_ParentBuff.GetChild(1).GetComponent<ItemBuff>().shadowObj.activeSelf);
        Assert.Equal("Own damage +0.5", Label("UnlockBuffText"));
    }
}
