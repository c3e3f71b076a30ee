/*
 * Keeps the one scene-persistent list of `CharacterData` loaded from `mst_Character`, with each
 * character's level and unlock flag saved in `PlayerPrefs`. `Awake` loads the CSV, the icons and
 * the saved state, and applies the common buffs. `Start` then computes stats and totals and
 * subscribes to the reset and effect events. `LevelUp` and `OnNewReset` change levels, save them
 * and recompute. They tell listeners through `UPDATE_CHAR_DATA` and `StatsManager`. `DpsTotal`,
 * `LevelTotal` and `NumTotal` are the totals over the characters that have at least one level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterManager : MonoBehaviour,IListener
{
    public int pTotalChar = 0;
    string KeyCharLv = "CharLv";
    string KeyUnlock = "HasUnlock";
    static CharacterManager instance = null;
    public static CharacterManager Instance
    {
        get
        {
            return instance;
        }
        set
        {

        }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            // The order matters: `LoadData` walks `charDatas`, so `LoadCsv` must fill it first.
            LoadCsv();
            LoadIcon();
            LoadData();
        }
        else
        {
            DestroyImmediate(gameObject);
        }

    }
    CharacterData[] charDatas;
    void LoadCsv()
    {
        TextAsset asset = Resources.Load("CSV/mst_Character") as TextAsset;
        string[] sCharacterList = asset.text.Split('\n');

        string[] arr;
        // One entry per line after the header; line `i` goes to index `i - 1`.
        charDatas = new CharacterData[sCharacterList.Length - 1];
        for (int i = 1; i < sCharacterList.Length; i++)
        {
            arr = sCharacterList[i].Split(',');
            charDatas[i-1] = new CharacterData(arr);
        }
    }
    Sprite[] spriteIcons;
    void LoadIcon()
    {
        spriteIcons = Resources.LoadAll<Sprite>("Ico_Char");
    }
    /// <summary>
    /// Linear search by sprite name, for example "ico_char_3" for id 3. It returns null when no
    /// icon matches.
    /// </summary>
    public Sprite GetIcon(int id)
    {
        for (int i = 0; i < spriteIcons.Length; i++)
        {
            if (spriteIcons[i].name == string.Format("ico_char_{0}",id))
            {
                return spriteIcons[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Keys are the prefix plus the id, for example "CharLv3" and "HasUnlock3". Unlock is stored as
    /// 1 or 0.
    /// </summary>
    public void SaveCharLv(CharacterData character)
    {
        PlayerPrefs.SetInt(KeyCharLv + character.Id, character.Lv);
        PlayerPrefs.SetInt(KeyUnlock + character.Id, character.HasUnlock ? 1 : 0);
    }
    void LoadCharLv(CharacterData character)
    {
        // Missing keys leave the CSV defaults in place.
        if (PlayerPrefs.HasKey(KeyCharLv + character.Id))
        {
            character.Lv = PlayerPrefs.GetInt(KeyCharLv + character.Id);
        }
        if (PlayerPrefs.HasKey(KeyUnlock + character.Id))
        {
            character.HasUnlock = PlayerPrefs.GetInt(KeyUnlock + character.Id) == 1 ? true : false;
        }
    }
    public CharacterData[] GetAllCharacterData()
    {
        return charDatas;
    }
    public CharacterData GetCharacterData(int id)
    {
        for (int i = 0; i < charDatas.Length; i++)
        {
            if (charDatas[i].Id == id)
            {
                return charDatas[i];
            }
        }
        return null;
    }
    void LoadData()
    {
        for (int i = 0; i < charDatas.Length; i++)
        {
            CharacterData character = charDatas[i];
            //----------------Load level char----------------
            LoadCharLv(character);
            //------------------------------------------------
            character.GetEffect();
            character.BuffPersonal = BuffManager.Instance.GetBuffPersonal(character.Id);
            // Passing 0 as the current level applies the common buffs for the saved level as if
            // they were gained from level 0.
            UpdateBuffCommon(character, 0, character.Lv);           
        }
    }
    void Start()
    {
        // `CalTotal` sums `AtkFinal`, so the stats must be computed first.
        CalData();
        CalTotal();
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_EFFECT, this);
    }
    void CalData()
    {
        for (int i = 0; i < charDatas.Length; i++)
        {
            charDatas[i].CalAtk();
            charDatas[i].CalAkSpd();
            charDatas[i].CalCost();
        }
    }
    public void InstaceCharacter(CharacterData character,bool isNew = false)
    {
        if (isNew)
        {
            EffectAppear eff = Instantiate(Resources.Load("EF/AppearEF", typeof(EffectAppear))) as EffectAppear;
            Pos pos = PosManager.Instance.GetPos(character.Id);
            eff.transform.position = new Vector3(pos.X, pos.Y,0);
            // Characters further right or higher get a lower sorting layer. For example, position
            // (1, 0.5) gives 200 - 150 = 50, so the effect draws at 51.
            int layer = (int)(200 - (pos.X*100 + pos.Y*100));
            eff.SetLayer(layer + 1);
            // The character itself appears one second after the appear effect starts.
            StartCoroutine(InitNewCharacter(character));
        }
        else
        {
            CharacterScripts instance = Instantiate(Resources.Load("Character/" + character.Id, typeof(CharacterScripts))) as CharacterScripts;
            instance.SetData(character);
        }
    }
    IEnumerator InitNewCharacter(CharacterData character)
    {
        yield return new WaitForSeconds(1f);
        CharacterScripts instance = Instantiate(Resources.Load("Character/" + character.Id, typeof(CharacterScripts))) as CharacterScripts;
        instance.SetData(character);
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_EFFECT:
                CalData();
                CalTotal();
                // Posted without a character, so listeners that expect one get null here.
                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_CHAR_DATA,this);
                StatsManager.Instance.UpdateCharater();
                break;
            case EVENT_TYPE.RESET_GAME:
                OnNewReset();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Levels are zeroed and saved, but `HasUnlock` is left unchanged.
    /// </summary>
    void OnNewReset()
    {
        for (int i = 0; i < charDatas.Length; i++)
        {
            CharacterData character = charDatas[i];
            character.Lv = 0;
            //----------------Save level char----------------
            SaveCharLv(character);
            //-----------------------------------------------
            UpdateBuffCommon(character, 0, character.Lv);
        }
        CalData();
        CalTotal();
    }
    [HideInInspector]
    public double DpsTotal;
    [HideInInspector]
    public int LevelTotal;
    [HideInInspector]
    public int NumTotal;
    void CalTotal()
    {
        DpsTotal = 0;
        NumTotal = 0;
        LevelTotal = 0;
        for (int i = 0; i < charDatas.Length; i++)
        {
            CharacterData character = charDatas[i];
            // Characters at level 0 add nothing to any total.
            if (character.Lv > 0)
            {
                NumTotal++;
                DpsTotal += character.AtkFinal;
                LevelTotal += character.Lv;
            }          
        }
    }
    void UpdateBuffCommon(CharacterData character,int currentLv,int newLv)
    {
        character.BuffNext = BuffManager.Instance.GetNextBuffCommon(newLv);
        character.BuffPre = BuffManager.Instance.GetPreBuffCommon(newLv);
        BuffManager.Instance.UpdateBuffCommonEffect(character, currentLv, newLv);
    }
    public void LevelUp(CharacterData character)
    {
        int currentLv = character.Lv;
        // Adds `LevelUp` levels at once. `currentLv` keeps the old level so the buff update can
        // apply the difference.
        character.Lv += character.LevelUp;
        // Reaching exactly level 1 means the character was just hired: it is spawned with the
        // appear effect and counted toward the unlock quest.
        if (character.Lv == 1)
        {
            InstaceCharacter(character,true);
            QuestManager.Instance.UpdateQuestValue(QUEST_TYPE.Unlock_XXX_Characters, 1);
        }
        // These stats are recomputed before `CalTotal`, so the total DPS reflects the new level.
        character.CalAtk();
        character.CalAkSpd();
        character.CalCost();
        CalTotal();
        character.HasUnlock = true;
        //-----------Save level character--------------
        SaveCharLv(character);
        //---------------------------------------------
        UpdateBuffCommon(character, currentLv, character.Lv);
        // The character is passed as the parameter; `CharacterUI` uses it to reveal the next hire
        // slot.
        EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_CHAR_DATA, this, character);
        StatsManager.Instance.UpdateCharater();
    }
}
