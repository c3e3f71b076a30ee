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
        var Effect1 = EffectManager.Instance.GetEffectData(201, 0);
        var Effect2 = EffectManager.Instance.GetEffectData(301, 0);
        var Effect3 = EffectManager.Instance.GetEffectData(401, 0);
        var Effect4 = EffectManager.Instance.GetEffectData(112, 0);
        var Effect5 = EffectManager.Instance.GetEffectData(142, 0);
        var Effect6 = EffectManager.Instance.GetEffectData(411, 1);
        var Effect7 = EffectManager.Instance.GetEffectData(411, 2);
        var Effect8 = EffectManager.Instance.GetEffectData(411, 3);
        var Effect9 = EffectManager.Instance.GetEffectData(122, 0);
        var Effect10 = EffectManager.Instance.GetEffectData(132, 0);

        HeroData h = Hero.Instance.GetHeroData();

        lbValue1.text = string.Format("{0}", h.Lv + CharacterManager.Instance.LevelTotal);
        lbValue2.text = Carry.ConvertToPercent(h.CritRateFinal);
        lbValue3.text = Carry.ConvertToPercent(h.CritEffectFinal);

        lbValue4.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect2.EffectValue);
        lbValue5.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue);
        lbValue6.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect6.EffectValue);
        lbValue7.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect7.EffectValue);
        lbValue8.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect8.EffectValue);
        lbValue9.text = Carry.ConvertToPercent(Effect4.EffectValue);

        lbValue9_1.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect5.EffectValue);
        lbValue9_2.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect10.EffectValue);
        lbValue9_3.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect9.EffectValue);

        StatsData[] lstData = StatsManager.Instance.GetAllStats();
        for (int i = 0; i < lbValue10.Length; i++)
        {
            lbValue10[i].text = Carry.Convert(lstData[i].Value);
        }

        int id = 200001;
        for (int i = 0; i < lbTitle.Length; i++)
        {
            lbTitle[i].text = WordManager.GetText(WordManager.GetWordById((id)));
            id += 1;
        }


        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_EFFECT, this);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object param = null)
    {
        if (Event_Type == EVENT_TYPE.UPDATE_EFFECT)
        {
            var Effect1 = EffectManager.Instance.GetEffectData(201, 0);
            var Effect2 = EffectManager.Instance.GetEffectData(301, 0);
            var Effect3 = EffectManager.Instance.GetEffectData(401, 0);
            var Effect4 = EffectManager.Instance.GetEffectData(112, 0);
            var Effect5 = EffectManager.Instance.GetEffectData(142, 0);
            var Effect6 = EffectManager.Instance.GetEffectData(411, 1);
            var Effect7 = EffectManager.Instance.GetEffectData(411, 2);
            var Effect8 = EffectManager.Instance.GetEffectData(411, 3);
            var Effect9 = EffectManager.Instance.GetEffectData(122, 0);
            var Effect10 = EffectManager.Instance.GetEffectData(132, 0);

            HeroData h = Hero.Instance.GetHeroData();

            lbValue1.text = string.Format("{0}", h.Lv + CharacterManager.Instance.LevelTotal);
            lbValue2.text = Carry.ConvertToPercent(h.CritRateFinal);
            lbValue3.text = Carry.ConvertToPercent(h.CritEffectFinal);

            lbValue4.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect2.EffectValue);
            lbValue5.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue);
            lbValue6.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect6.EffectValue);
            lbValue7.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect7.EffectValue);
            lbValue8.text = Carry.ConvertToPercent((1 + Effect1.EffectValue) * Effect3.EffectValue * Effect8.EffectValue);
            lbValue9.text = Carry.ConvertToPercent(Effect4.EffectValue);

            lbValue9_1.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect5.EffectValue);
            lbValue9_2.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect10.EffectValue);
            lbValue9_3.text = Carry.ConvertToPercent(Effect4.EffectValue * Effect9.EffectValue);

            StatsData[] lstData = StatsManager.Instance.GetAllStats();
            for (int i = 0; i < lbValue10.Length; i++)
            {
                lbValue10[i].text = Carry.Convert(lstData[i].Value);
            }
        }
    }
}
