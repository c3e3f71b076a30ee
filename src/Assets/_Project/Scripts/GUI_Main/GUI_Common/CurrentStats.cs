/*
 * Fills a stats panel with the hero level, crit values, effect-based damage and gold bonuses,
 * per-stat values and localized titles. Start fills everything and then registers for
 * UPDATE_EFFECT; OnEvent repeats the same value calculations, leaving the titles untouched. Effect
 * rows are read by fixed effect and target ids from EffectManager and formatted by Carry.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentStats : MonoBehaviour, IListener
{
    public Text lbValue1;
    public Text lbValue2;
    public Text lbValue3;
    public Text lbValue4;
    public Text lbValue5;
    public Text lbValue6;
    public Text lbValue7;
    public Text lbValue8;
    public Text lbValue9;

    public Text lbValue9_1;
    public Text lbValue9_2;
    public Text lbValue9_3;

    public Text[] lbValue10;

    public Text[] lbTitle;

    // Use this for initialization
    void Start()
    {
        // Each lookup must find its row; the values below read EffectValue with no null check.
        var efAll = EffectManager.Instance.GetEffectData(201, 0);
        var efHero = EffectManager.Instance.GetEffectData(301, 0);
        var efChar = EffectManager.Instance.GetEffectData(401, 0);
        var efGold = EffectManager.Instance.GetEffectData(112, 0);
        var efGoldBoss = EffectManager.Instance.GetEffectData(142, 0);
        var efMelee = EffectManager.Instance.GetEffectData(411, 1);
        var efArcher = EffectManager.Instance.GetEffectData(411, 2);
        var efMage = EffectManager.Instance.GetEffectData(411, 3);
        var efGoldNormal = EffectManager.Instance.GetEffectData(122, 0);
        var efGoldRare = EffectManager.Instance.GetEffectData(132, 0);

        HeroData hero = Hero.Instance.GetHeroData();

        // Shows the hero level plus CharacterManager's LevelTotal.
        lbValue1.text = string.Format("{0}", hero.Lv + CharacterManager.Instance.LevelTotal);
        lbValue2.text = Carry.ConvertToPercent(hero.CritRateFinal);
        lbValue3.text = Carry.ConvertToPercent(hero.CritEffectFinal);

        // The efAll value adds to a base of 1 and scales the efHero value, e.g. 0.5 and 2 give 1.5
        // × 2 = 3 before formatting; the lines below also scale by efChar and, per class, by
        // efMelee, efArcher or efMage.
        lbValue4.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efHero.EffectValue);
        lbValue5.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue);
        lbValue6.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efMelee.EffectValue);
        lbValue7.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efArcher.EffectValue);
        lbValue8.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efMage.EffectValue);
        lbValue9.text = Carry.ConvertToPercent(efGold.EffectValue);

        // Each gold line multiplies the efGold value by the efGoldBoss, efGoldRare or efGoldNormal
        // value.
        lbValue9_1.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldBoss.EffectValue);
        lbValue9_2.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldRare.EffectValue);
        lbValue9_3.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldNormal.EffectValue);

        // Labels and stats pair up by index, so GetAllStats must return at least as many entries
        // as lbValue10 has.
        StatsData[] lstData = StatsManager.Instance.GetAllStats();
        for (int i = 0; i < lbValue10.Length; i++)
        {
            lbValue10[i].text = Carry.Convert(lstData[i].Value);
        }

        // Titles read consecutive word ids from 200001, one per label in array order.
        int id = 200001;
        for (int i = 0; i < lbTitle.Length; i++)
        {
            lbTitle[i].text = WordManager.GetText(WordManager.GetWordById((id)));
            id += 1;
        }


        // Registering after the first fill means the panel refreshes only on UPDATE_EFFECT events
        // raised from here on.
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_EFFECT, this);
    }

    /// <summary>
    /// Recomputes every value label the same way Start does; keep both in step when a formula
    /// changes.
    /// </summary>
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.UPDATE_EFFECT)
        {
            var efAll = EffectManager.Instance.GetEffectData(201, 0);
            var efHero = EffectManager.Instance.GetEffectData(301, 0);
            var efChar = EffectManager.Instance.GetEffectData(401, 0);
            var efGold = EffectManager.Instance.GetEffectData(112, 0);
            var efGoldBoss = EffectManager.Instance.GetEffectData(142, 0);
            var efMelee = EffectManager.Instance.GetEffectData(411, 1);
            var efArcher = EffectManager.Instance.GetEffectData(411, 2);
            var efMage = EffectManager.Instance.GetEffectData(411, 3);
            var efGoldNormal = EffectManager.Instance.GetEffectData(122, 0);
            var efGoldRare = EffectManager.Instance.GetEffectData(132, 0);

            HeroData hero = Hero.Instance.GetHeroData();

            lbValue1.text = string.Format("{0}", hero.Lv + CharacterManager.Instance.LevelTotal);
            lbValue2.text = Carry.ConvertToPercent(hero.CritRateFinal);
            lbValue3.text = Carry.ConvertToPercent(hero.CritEffectFinal);

            lbValue4.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efHero.EffectValue);
            lbValue5.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue);
            lbValue6.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efMelee.EffectValue);
            lbValue7.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efArcher.EffectValue);
            lbValue8.text = Carry.ConvertToPercent((1 + efAll.EffectValue) * efChar.EffectValue * efMage.EffectValue);
            lbValue9.text = Carry.ConvertToPercent(efGold.EffectValue);

            lbValue9_1.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldBoss.EffectValue);
            lbValue9_2.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldRare.EffectValue);
            lbValue9_3.text = Carry.ConvertToPercent(efGold.EffectValue * efGoldNormal.EffectValue);

            StatsData[] lstData = StatsManager.Instance.GetAllStats();
            for (int i = 0; i < lbValue10.Length; i++)
            {
                lbValue10[i].text = Carry.Convert(lstData[i].Value);
            }
        }
    }
}
