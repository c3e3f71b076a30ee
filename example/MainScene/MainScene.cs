// Does Unity's part for the main scene, which is not written as an engine scene: builds its objects
// in script execution order, wires their fields as the scene and prefab files would, registers the
// prefabs that the scripts load by path, then loads it. No game logic lives here.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class MainScene
{
    // the mob the player taps
    public Transform Mob;
    public Transform Canvas;

    /// <summary>
    /// Build creates and wires every object and registers the prefabs before Engine.LoadScene runs.
    /// Program uses the returned instance for the Mob it taps and for the Canvas it parents opened
    /// popups under.
    /// </summary>
    public static MainScene Load()
    {
        MainScene scene = new MainScene();
        scene.Build();
        Engine.LoadScene();
        return scene;
    }

    /// <summary>
    /// Parents with worldPositionStays false, so the local position, rotation and scale stay as set
    /// instead of being adjusted to the parent. Button's Highlight is the only caller that passes
    /// active false.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object is always active when created, since Obj's default is used. Parts meant to start
    /// hidden are switched off afterwards by the caller.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Text defaults to empty, and Program.Show skips labels with empty text. So at start only
    /// labels given text here, such as the "!" badges and titles, are printed.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// goEffect is an inactive child named Highlight, so every button starts with its effect
    /// hidden.
    /// </summary>
    static MyButton Button(string name, Transform parent)
    {
        MyButton bt = Add<MyButton>(name, parent);
        bt.goEffect = Obj("Highlight", bt.transform, false);
        return bt;
    }

    /// <summary>
    /// Registers the component's object with Engine.Prefab and returns the component, so a field
    /// can take it in one step. Callers give a path only for prefabs looked up by name, such as
    /// "Character/3" or "Popup/QuestUI". The coin, damage texts and row items get no path and are
    /// stored straight into the field of the script that uses them.
    /// </summary>
    static T Prefab<T>(T component, string path = null) where T : Component
    {
        Engine.Prefab(component.gameObject, path);
        return component;
    }

    /// <summary>
    /// The hero's skeleton gets one event entry keyed "Skill_Big_Sword", each character's gets one
    /// keyed "Attack", and the shadow's gets none.
    /// </summary>
    static SkeletonAnimation Skeleton(GameObject go, Dictionary<string, string[]> events)
    {
        go.AddComponent<Renderer>();
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        skeleton.events = events;
        return skeleton;
    }

    /// <summary>
    /// z is always 0, so every position set here lies in the 2D plane.
    /// </summary>
    static Vector3 At(float x, float y)
    {
        return new Vector3(x, y, 0);
    }

    /// <summary>
    /// Order matters: the managers come first, then Canvas and the UI managers on it. After that,
    /// each section parents its UI under Canvas, so each one needs Canvas already set.
    /// </summary>
    void Build()
    {
        // managers, before the scripts that read them in Awake
        Add<Carry>("Carry");
        Add<EventManager>("EventManager");
        Add<PosManager>("PosManager");
        Add<EffectManager>("EffectManager");
        Add<BuffManager>("BuffManager");
        Add<EquipImageManager>("EquipImageManager");
        Add<EquipHeroManager>("EquipHeroManager");
        Add<EquipOptionManager>("EquipOptionManager");
        Add<EquipCharManager>("EquipCharManager");
        Add<Spe1Manager>("Spe1Manager");
        Add<Spe2Manager>("Spe2Manager");
        Add<ResourceManager>("ResourceManager");
        Add<StatsManager>("StatsManager");
        Add<SkillManager>("SkillManager");
        Add<CharacterManager>("CharacterManager");
        Add<QuestManager>("QuestManager");
        Add<TimeManager>("TimeManager");
        Add<PlayFabAuthManager>("PlayFabAuthManager");
        Add<AdsManager>("AdsManager");
        Add<LocalNotification>("LocalNotification");
        // SoundScripts gets an AudioSource on its own object and four empty AudioClips, so every
        // clip field is set even though none holds audio data.
        SoundScripts sound = Add<SoundScripts>("SoundScripts");
        sound.m_Audio = sound.gameObject.AddComponent<AudioSource>();
        sound.m_ClipTap = new AudioClip();
        sound.m_ClipLvUp = new AudioClip();
        sound.m_ClipGold = new AudioClip();
        sound.m_ClipClose = new AudioClip();

        // Canvas is a plain object with only its Transform. It is the parent of all the UI below
        // and of the popups that Program opens.
        Canvas = Obj("Canvas").transform;
        AttentionManager attention = Add<AttentionManager>("AttentionManager", Canvas);
        attention.goTabCharacter = Label("CharacterTabBadge", attention.transform, "!").gameObject;
        TopNotifi notifi = Add<TopNotifi>("TopNotifi", Canvas);
        notifi.lbContent = Label("Notification", notifi.transform);
        notifi.goContent = notifi.lbContent.gameObject;
        // The notification starts hidden, as the tutorial hint does below. Program's Find and Show
        // skip inactive objects until the scripts turn them on.
        notifi.goContent.SetActive(false);
        UiManager ui = Add<UiManager>("UiManager", Canvas);
        ui.m_Canvas = Canvas;
        TutorialManager tutorial = Add<TutorialManager>("TutorialManager", Canvas);
        tutorial.lbHint = Label("TutorialHint", tutorial.transform);
        tutorial.goHint = tutorial.lbHint.gameObject;
        tutorial.goHint.SetActive(false);

        // BuildPrefabs comes last, after all the scene objects exist, and registers everything the
        // scripts load by path.
        BuildPools();
        BuildStage();
        BuildHero();
        BuildMana();
        BuildPanels();
        BuildPrefabs();
    }

    void BuildPools()
    {
        // Both text pools build their prefab with TextDmgPrefab and store it in a field named
        // m_TextDmg. They differ only in the prefab's name and share Canvas as m_parent.
        PoolTextDmg poolDmg = Add<PoolTextDmg>("PoolTextDmg");
        poolDmg.m_parent = Canvas;
        poolDmg.m_TextDmg = TextDmgPrefab("Damage");
        PoolTextGold poolGold = Add<PoolTextGold>("PoolTextGold");
        poolGold.m_parent = Canvas;
        poolGold.m_TextDmg = TextDmgPrefab("GoldDrop");

        PoolCoin poolCoin = Add<PoolCoin>("PoolCoin");
        // The coin is fully built on one object before Prefab registers it. It gets no path;
        // PoolCoin holds it in m_Coin.
        CoinDrop coin = Add<CoinDrop>("Coin");
        coin.gameObject.tag = "Coin";
        coin.renderer = coin.gameObject.AddComponent<SpriteRenderer>();
        coin.rigidbody = coin.gameObject.AddComponent<Rigidbody2D>();
        coin.gameObject.AddComponent<Collider2D>();
        poolCoin.m_Coin = Prefab(coin);

        PoolCoinFly poolFly = Add<PoolCoinFly>("PoolCoinFly");
        CoinFly fly = Add<CoinFly>("CoinFly");
        fly.render = fly.gameObject.AddComponent<SpriteRenderer>();
        fly.LayerTop = "Top";
        fly.LayerCoin = "Coin";
        poolFly.m_CoinFly = Prefab(fly);
        // Flying-coin targets: the normal row is at y 4 and the top-bar row half a unit higher at
        // 4.5. Gold, gem and relic sit at x -2, 0 and 2 in both rows, so the gem targets are (0,
        // 4) and (0, 4.5).
        poolFly.posGoldNormal = Obj("GoldTarget", Canvas).transform;
        poolFly.posGoldNormal.position = At(-2, 4);
        poolFly.posGemNormal = Obj("GemTarget", Canvas).transform;
        poolFly.posGemNormal.position = At(0, 4);
        poolFly.posRelicNormal = Obj("RelicTarget", Canvas).transform;
        poolFly.posRelicNormal.position = At(2, 4);
        // Each top bar fills two fields, the Item…Top reference and, through its transform, the
        // pos…Top target, so both point at the same object.
        poolFly.ItemGoldTop = TopBar("GoldTop", (int)RESOURCE_TYPE.GOLD, At(-2, 4.5f));
        poolFly.posGoldTop = poolFly.ItemGoldTop.transform;
        poolFly.ItemGemTop = TopBar("GemTop", (int)RESOURCE_TYPE.GEM, At(0, 4.5f));
        poolFly.posGemTop = poolFly.ItemGemTop.transform;
        poolFly.ItemRelicTop = TopBar("RelicTop", (int)RESOURCE_TYPE.RELIC, At(2, 4.5f));
        poolFly.posRelicTop = poolFly.ItemRelicTop.transform;
    }

    static TextDmg TextDmgPrefab(string name)
    {
        // The damage text's Text is on the prefab's root, not on a child label. The prefab has no
        // parent and no path.
        TextDmg text = Add<TextDmg>(name);
        text.lbText = text.gameObject.AddComponent<Text>();
        return Prefab(text);
    }

    // the resource counter on the top layer, over the popups
    ItemResHide TopBar(string name, int id, Vector3 position)
    {
        // Unlike the stage counters, whose label is a child made by Label, this bar keeps
        // ItemResHide, ItemResource and its Text on one object. It starts inactive, so Find and
        // Show skip it until it is shown.
        ItemResHide bar = Add<ItemResHide>(name, Canvas);
        bar.transform.position = position;
        ItemResource res = bar.gameObject.AddComponent<ItemResource>();
        res.Id = id;
        res.m_LbValue = bar.gameObject.AddComponent<Text>();
        bar.gameObject.SetActive(false);
        return bar;
    }

    void BuildStage()
    {
        // Mob stands at (3, 0), and Program's tap command taps Mob.position, so moving Mob here
        // moves where taps land. The HP label and gauge are children of Mob.
        StageManager stage = Add<StageManager>("StageManager");
        Mob = Obj("Mob").transform;
        Mob.position = At(3, 0);
        stage.posMob = Mob;
        stage.lbHp = Label("MobHp", Mob);
        stage.gaugeHp = Add<Image>("MobHpGauge", Mob);
        stage.lbStage = Label("Stage", Canvas);
        // There are three counters, one for each RESOURCE_TYPE value used in BuildPools' top bars,
        // and each keeps its value label as a child.
        ItemResource gold = Add<ItemResource>("ItemGold", Canvas);
        gold.Id = (int)RESOURCE_TYPE.GOLD;
        gold.m_LbValue = Label("Gold", gold.transform);
        ItemResource gem = Add<ItemResource>("ItemGem", Canvas);
        gem.Id = (int)RESOURCE_TYPE.GEM;
        gem.m_LbValue = Label("Gem", gem.transform);
        ItemResource relic = Add<ItemResource>("ItemRelic", Canvas);
        relic.Id = (int)RESOURCE_TYPE.RELIC;
        relic.m_LbValue = Label("Relic", relic.transform);
    }

    void BuildHero()
    {
        // The hero's skeleton and HeroSpine sit on a child object, so hero.m_HeroSpine points
        // below the Hero object itself.
        Hero hero = Add<Hero>("Hero");
        GameObject heroGo = Obj("HeroSpine", hero.transform);
        Skeleton(heroGo, new Dictionary<string, string[]> { { "Skill_Big_Sword", new string[] { "Skill_Big_Sword" } } });
        HeroSpine spine = heroGo.AddComponent<HeroSpine>();
        spine.AtkSpine = new List<string> { "Attack1", "Attack2" };
        spine.Wait = "Wait";
        spine.Idle = "Idle";
        spine.Walk = "Walk";
        hero.m_HeroSpine = spine;

        // The shadow gets its own skeleton with no events, held in shadow.skeleton. It starts
        // inactive, so it stays out of Find and Show until the scripts turn it on.
        GameObject shadowGo = Obj("HeroShadow", hero.transform);
        shadowGo.transform.position = At(1, 0.5f);
        HeroShadow shadow = shadowGo.AddComponent<HeroShadow>();
        shadow.skeleton = Skeleton(shadowGo, new Dictionary<string, string[]>());
        shadow.AtkSpine = "Attack1";
        shadow.Speed = 1.5f;
        shadowGo.SetActive(false);
        hero.m_Shadow = shadow;

        // The hero panel sits on Canvas. Its label names, such as PlayerName and HeroLv, are what
        // Program.Show prints and what Find looks up.
        ItemHero item = Add<ItemHero>("ItemHero", Canvas);
        item.BtLvUp = Button("BtHeroLvUp", item.transform);
        item.lbName = Label("PlayerName", item.transform);
        item.lbLv = Label("HeroLv", item.transform);
        item.lbLvUp = Label("HeroLvUp", item.transform);
        item.lbDmg = Label("HeroDmg", item.transform);
        item.lbCost = Label("HeroCost", item.transform);
        item.lbAtkUp = Label("HeroAtkUp", item.transform);
        item.gaugeBuffCommon = Add<Image>("HeroBuffGauge", item.transform);
        item.imgFrame = Add<Image>("HeroFrame", item.transform);
    }

    void BuildMana()
    {
        // ManaManager's Mana field points at its own object, and its labels and gauge are its
        // children.
        ManaManager mana = Add<ManaManager>("ManaManager", Canvas);
        mana.Mana = mana.gameObject;
        mana.lbValue = Label("Mana", mana.transform);
        mana.lbValueGauge = Label("ManaGauge", mana.transform);
        mana.lbRecovery = Label("ManaRecovery", mana.transform);
        mana.gaugeMana = Add<Image>("ManaGaugeImage", mana.transform);

        // The recovery control starts inactive and is reached from ManaManager through
        // BtManaRecovery. Its MyButtonEvent is on the same object, so once the control is active,
        // a Program click on RecoveryMana searches both scripts.
        RecoveryMana recovery = Add<RecoveryMana>("RecoveryMana", Canvas);
        recovery.BtWatch = recovery.gameObject.AddComponent<MyButtonEvent>();
        recovery.IdComplete = 1;
        recovery.CooldownTime = 300;
        recovery.lbTime = Label("VideoButton", recovery.transform);
        recovery.gameObject.SetActive(false);
        mana.BtManaRecovery = recovery.gameObject;
    }

    void BuildPanels()
    {
        CharacterUI characterUI = Add<CharacterUI>("CharacterUI", Canvas);
        characterUI.m_Parent = Obj("CharacterList", characterUI.transform).transform;
        characterUI.m_ItemChar = ItemCharacterPrefab();
        // Apart from its title label, the character tab has nothing built here.
        CheckTutorialComplete tab = Add<CheckTutorialComplete>("CharacterTab", Canvas);
        Label("CharacterTabTitle", tab.transform, "Characters");
        CharacterTotalDps dps = Add<CharacterTotalDps>("CharacterTotalDps", Canvas);
        dps.Dps = Label("TotalDps", dps.transform);

        SkillUI skillUI = Add<SkillUI>("SkillUI", Canvas);
        // The array length fixes the skill rows at three. Their child names repeat in every row,
        // so reaching any match but the first in Program.Find needs a #k suffix, such as
        // SkillLvUpIcon#2.
        skillUI.items = new SkillItem[3];
        for (int i = 0; i < skillUI.items.Length; i++)
        {
            SkillItem item = Add<SkillItem>("SkillItem" + (i + 1), skillUI.transform);
            Transform t = item.transform;
            item.imgShadow = Obj("SkillShadow", t);
            item.imgIcon = Add<Image>("SkillIcon", t);
            item.lbName = Label("SkillName", t);
            item.lbLv = Label("SkillLv", t);
            item.lbEffect = Label("SkillEffect", t);
            item.lbMana = Label("SkillMana", t);
            item.lbUnlock = Label("SkillUnlock", t);
            item.lbCost = Label("SkillCost", t);
            item.BtLvUp = Button("BtSkillLvUp", t);
            item.ico_LvUp = Obj("SkillLvUpIcon", t);
            item.goAttention = Label("SkillBadge", t, "!").gameObject;
            skillUI.items[i] = item;
        }

        // QuestButton's MyButtonEvent is on its own object. Its animation field holds the "!"
        // badge label's object.
        QuestButton quest = Add<QuestButton>("QuestButton", Canvas);
        quest.bt = quest.gameObject.AddComponent<MyButtonEvent>();
        Label("QuestButtonTitle", quest.transform, "Quests");
        quest.animation = Label("QuestBadge", quest.transform, "!").gameObject;

        CurrentStats stats = Add<CurrentStats>("CurrentStats", Canvas);
        Transform s = stats.transform;
        stats.lbValue1 = Label("TotalLevel", s);
        stats.lbValue2 = Label("CritRate", s);
        stats.lbValue3 = Label("CritDamage", s);
        stats.lbValue4 = Label("HeroDamageRate", s);
        stats.lbValue5 = Label("CharacterDamageRate", s);
        stats.lbValue6 = Label("MeleeDamageRate", s);
        stats.lbValue7 = Label("ArcherDamageRate", s);
        stats.lbValue8 = Label("MageDamageRate", s);
        stats.lbValue9 = Label("GoldRate", s);
        stats.lbValue9_1 = Label("BossGoldRate", s);
        stats.lbValue9_2 = Label("RareGoldRate", s);
        stats.lbValue9_3 = Label("MobGoldRate", s);
        // Titles and values pair by index, StatsTitle1 with StatsValue1 up to 3. Both arrays are
        // sized 3 to match the loop.
        stats.lbValue10 = new Text[3];
        stats.lbTitle = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            stats.lbTitle[i] = Label("StatsTitle" + (i + 1), s);
            stats.lbValue10[i] = Label("StatsValue" + (i + 1), s);
        }
    }

    /// <summary>
    /// The row prefab holds a second prefab. ItemBuff is built with no parent, registered on its
    /// own and kept in m_ItemBuff, while m_ParentBuff is the row's empty CharBuffs child.
    /// </summary>
    static ItemCharacter ItemCharacterPrefab()
    {
        ItemCharacter item = Add<ItemCharacter>("ItemCharacter");
        Transform t = item.transform;
        item.imgIcon = Add<Image>("CharIcon", t);
        item.lbName = Label("CharName", t);
        item.lbLv = Label("CharLv", t);
        item.lbDps = Label("CharDps", t);
        item.lbCost = Label("CharCost", t);
        item.BtLvUp = Button("BtCharLvUp", t);
        item.m_ParentBuff = Obj("CharBuffs", t).transform;
        ItemBuff buff = Add<ItemBuff>("ItemBuff");
        buff.imgIcon = Add<Image>("BuffIcon", buff.transform);
        buff.shadowObj = Obj("BuffShadow", buff.transform);
        // The unlock-level label is a child of BuffShadow, not of the buff itself.
        buff.lbLvUnlock = Label("BuffUnlockLv", buff.shadowObj.transform);
        item.m_ItemBuff = Prefab(buff);
        item.m_UnlockBuff = Add<UnlockBuffAnimation>("UnlockBuff", t);
        item.m_UnlockBuff.lbContent = Label("UnlockBuffText", item.m_UnlockBuff.transform);
        // The unlock animation starts inactive inside the row.
        item.m_UnlockBuff.gameObject.SetActive(false);
        return Prefab(item);
    }

    void BuildPrefabs()
    {
        // Ids run from 1 to CharacterCount() inclusive, giving paths Character/1 to Character/N.
        // Each character gets its own Bullet prefab, registered without a path and held in its
        // bullet field.
        for (int id = 1; id <= CharacterCount(); id++)
        {
            CharacterScripts character = Add<CharacterScripts>("Character" + id);
            Skeleton(character.gameObject, new Dictionary<string, string[]> { { "Attack", new string[] { "attack" } } });
            ProjectileScript bullet = Add<ProjectileScript>("Bullet");
            character.bullet = Prefab(bullet).gameObject;
            Prefab(character, "Character/" + id);
        }
        // AppearEF has a Renderer in its render field, Skill1 is a bare EffectAppear, and
        // GetNewItem1 and EF1 are empty objects registered directly.
        EffectAppear appear = Add<EffectAppear>("AppearEF");
        appear.render = appear.gameObject.AddComponent<Renderer>();
        Prefab(appear, "EF/AppearEF");
        Prefab(Add<EffectAppear>("Skill1"), "EF/Skill1");
        UpBuffAnimation upBuff = Add<UpBuffAnimation>("UpBuffCommon");
        upBuff.lbContent = Label("UpBuffText", upBuff.transform);
        Prefab(upBuff, "UpBuffCommon");
        Engine.Prefab(Obj("GetNewItem1"), "GetNewItem1");
        Engine.Prefab(Obj("EF1"), "EF1");

        // The InputField is a child of the popup, and Program's type command reaches it through
        // GetComponentInChildren. The placeholder label sits under the InputField.
        PopupPlayerName name = Add<PopupPlayerName>("PopupPlayerName");
        name.txtName = Add<InputField>("InputName", name.transform);
        name.lbPlaceholder = Label("NamePlaceholder", name.txtName.transform);
        name.BtSave = Button("BtSave", name.transform);
        Prefab(name, "Popup/PopupPlayerName");

        HeroDetail detail = Add<HeroDetail>("HeroDetail");
        Transform d = detail.transform;
        detail.lbName = Label("DetailName", d);
        detail.lbLv = Label("DetailLv", d);
        detail.lbDps = Label("DetailDps", d);
        detail.lbBuffCommon = Label("DetailNextBuff", d);
        detail.lbCondition = Label("DetailBuffLv", d);
        detail.gaugeBuffCommon = Add<Image>("DetailBuffGauge", d);
        Prefab(detail, "Popup/HeroDetail");

        QuestUI questUI = Add<QuestUI>("QuestUI");
        questUI.items = new QuestItem[3];
        for (int i = 0; i < questUI.items.Length; i++)
        {
            QuestItem item = Add<QuestItem>("QuestItem" + (i + 1), questUI.transform);
            item.lbName = Label("QuestName", item.transform);
            item.lbValue = Label("QuestValue", item.transform);
            item.lbValueGet = Label("QuestReward", item.transform);
            item.BtGet = Button("BtGet", item.transform);
            questUI.items[i] = item;
        }
        Prefab(questUI, "Popup/QuestUI");

        // Ok and Cancel are MyButtonEvent objects, not MyButton, so they have no Highlight child.
        PopupVideoAds video = Add<PopupVideoAds>("PopupVideoAds");
        video.lbTitle = Label("VideoTitle", video.transform);
        video.lbContent = Label("VideoContent", video.transform);
        video.BtOk = Add<MyButtonEvent>("BtVideoOk", video.transform);
        video.BtCancel = Add<MyButtonEvent>("BtVideoCancel", video.transform);
        Prefab(video, "Popup/PopupVideoAds");

        PopupEquipChar equipChar = Add<PopupEquipChar>("PopupEquipChar");
        equipChar.m_Parent = Obj("EquipCharList", equipChar.transform).transform;
        ItemEquipChar row = Add<ItemEquipChar>("ItemEquipChar");
        row.imgIcon = Add<Image>("EquipCharIcon", row.transform);
        row.lbName = Label("EquipCharName", row.transform);
        row.lbEffect = Label("EquipCharEffect", row.transform);
        row.lbLv = Label("EquipCharLv", row.transform);
        equipChar.m_Item = Prefab(row);
        Prefab(equipChar, "Popup/PopupEquipChar");

        // Icon, frame, name and effect texts sit under NewItemPanel, which is held as goItem.
        // Title and level sit directly on the popup.
        PopupGetNewItem newItem = Add<PopupGetNewItem>("PopupGetNewItem");
        newItem.lbTitle = Label("NewItemTitle", newItem.transform);
        newItem.lbLv = Label("NewItemLv", newItem.transform);
        newItem.goItem = Obj("NewItemPanel", newItem.transform);
        Transform panel = newItem.goItem.transform;
        newItem.imgIcon = Add<Image>("NewItemIcon", panel);
        newItem.imgFrame = Add<Image>("NewItemFrame", panel);
        newItem.lbName = Label("NewItemName", panel);
        newItem.lbEffect1 = Label("NewItemEffect1", panel);
        newItem.lbEffect2 = Label("NewItemEffect2", panel);
        Prefab(newItem, "Popup/PopupGetNewItem");

        PopupRateGame rate = Add<PopupRateGame>("PopupRateGame");
        rate.BtOk = Button("BtRateOk", rate.transform);
        rate.rate = Label("RateText", rate.transform, "Do you like the game? Rate it!").gameObject;
        rate.reqeust = Label("RequestText", rate.transform, "Tell us what to improve: send us a mail").gameObject;
        // Two sprites named star_on and star_off, and five images Star1 to Star5 kept in m_Stars
        // order.
        rate.m_SpriteOn = new Sprite();
        rate.m_SpriteOn.name = "star_on";
        rate.m_SpriteOff = new Sprite();
        rate.m_SpriteOff.name = "star_off";
        rate.m_Stars = new Image[5];
        for (int i = 0; i < rate.m_Stars.Length; i++)
        {
            rate.m_Stars[i] = Add<Image>("Star" + (i + 1), rate.transform);
        }
        Prefab(rate, "Popup/PopupRateGame");
    }

    // one prefab "Character/<id>" for each row of mst_Character, as the project's assets hold
    static int CharacterCount()
    {
        // Every line after the first counts as a row. A header plus three rows with no trailing
        // newline splits into four pieces and gives 3; with a trailing newline there are five
        // pieces and the result is 4.
        TextAsset file = Resources.Load("CSV/mst_Character") as TextAsset;
        return file.text.Split('\n').Length - 1;
    }
}
