/*
 * Xunit checks of the start-scene scripts: table loading and localized text, the rules service,
 * the player card, loading and fade screens, frame rate and play time, and the debug overlay. Each
 * test calls World.Reset first and then builds objects with World.Make or World.Boot. It advances
 * the engine with UnityHost.Step or UnityHost.Run and asserts on widget text, PlayerPrefs, the
 * loaded level and the save data. Singletons, PlayerPrefs and the loaded level are static, so a
 * test reads state that earlier steps in the same test have left.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void J03_TablesAndLocalizedText()
    {
        World.Reset();
        var fonts = World.Make<FontManager>(f => f.Font_UI = Enumerable.Range(0, 10).Select(i => new Font { name = "F" + i }).ToArray());
        DataTableManager tables = World.Boot();
        World.Make<Language_Test>(t => { t.TestMode = true; t.Language_ = Language_Test.TestMode_Language.Korean; });
        // Korean test mode stores 1 as the Language pref.
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        // Text id 173 is shown wrapped in PRI_STRING and BACK_STRING, so "STAGE" becomes
        // "[STAGE]".
        var label = World.Make<UILabel>().gameObject.Add<Language_Set_Csv>(c => { c.CSVNUM = 173; c.PRI_STRING = "["; c.BACK_STRING = "]"; }).GetComponent<UILabel>();
        var info = World.Make<UILabel>().gameObject.Add<Language_Set_Csv_infor>(c => c.CSVNUM = 22).GetComponent<UILabel>();
        var tip = World.Make<TipText>(t => t.Label_TipText = World.Label());
        UnityHost.Step();
        Assert.Equal("[STAGE]", label.text);
        // Fonts are named after their index in Font_UI, so "F1" means the label took element 1.
        Assert.Equal("F1", label.trueTypeFont.name);
        Assert.Equal("Not enough gold", info.text);
        Assert.StartsWith("Tip:", tip.Label_TipText.text);
        // The row counts show that Boot parsed the CSV files the World helper supplies.
        Assert.Equal(15, tables.refWeapon_1.Count);
        Assert.Equal(95, tables.refSkin.Count);

        // Columns follow the Language pref 0..9; anything else gives "".
        tables.refLanguage.Clear();
        // Only EN, KO, CN and GE are filled, but each holds the column's own value. Pref 3 returns
        // "L3", which is the CN column (r[4]). Pref 9 returns "L9", which is GE (r[10]).
        MADUtils.CSVLoad(new TextAsset("ID,EN,KO,JP,CN,TI,IN,RU,VI,PO,GE\n5,L0,L1,L2,L3,L4,L5,L6,L7,L8,L9"), r => tables.refLanguage[int.Parse(r[0])] = new RefLanguage { EN = r[1], KO = r[2], CN = r[4], GE = r[10] });
        PlayerPrefs.SetInt("Language", 3);
        Assert.Equal("L3", tables.GetLanguageData(5));
        PlayerPrefs.SetInt("Language", 9);
        Assert.Equal("L9", tables.GetLanguageData(5));
        PlayerPrefs.SetInt("Language", 10);
        Assert.Equal("", tables.GetLanguageData(5));
        // Id 22 resolved above, while id 21 gives "" here.
        Assert.Equal("", tables.GetInfortextData(21));
    }

    [Fact]
    public void J04_RulesService()
    {
        World.Reset();
        World.Boot();
        DataBaseScript db = DataBaseScript.instance;
        // With no skin selected and no levels set, the skin ability is {140, 70, 0}. Selecting
        // skin 4 at level 3 raises it to {170, 85, 5}.
        Assert.Equal(new[] { 140, 70, 0 }, db.DataGet_SkinAbil());
        World.Game.SelectedSkin[0] = 4;
        World.Game.SkinLv_1[4] = 3;
        Assert.Equal(new[] { 170, 85, 5 }, db.DataGet_SkinAbil());
        Assert.Equal(850, db.DataGet_Price_Upgrade_Skin(2, 3));
        Assert.Equal(350, db.DataGet_Price_Upgrade_Skin_New(100, 2));
        Assert.Equal(1400, db.DataGet_Price_Upgrade_Weapon(3, 2));
        Assert.Equal(500, db.DataGet_Price_Sell_Weapon(3, 9));
        Assert.Equal("Melee", db.DataGet_InvenName_InWeapon(0, 2));
        Assert.Equal("Helmet", db.DataGet_InvenName_InWeapon(1, 1));
        Assert.Equal("", db.DataGet_InvenName_InWeapon(2, 0));
        Assert.Equal(new float[] { 3, 1, 1, 0, 180, 0.3f, 12, 600, 0, 0 }, db.DataGet_Weapon(1, 5));
        // Weapon type 4 yields ten zeros, the same length as a filled row.
        Assert.Equal(new float[10], db.DataGet_Weapon(4, 1));
        // 3725 s is 1 h 2 min 5 s, giving "01:02:05". Zero uses the shorter "0:00" form.
        Assert.Equal("01:02:05", db.SecondToTime(3725));
        Assert.Equal("0:00", db.SecondToTime(0));
        // For each rarity 1 to 5, the drawn index points at a refWeapon_3 row of that same rarity.
        for (int rarity = 1; rarity <= 5; rarity++)
            Assert.Equal(rarity, DataTableManager.Instance.refWeapon_3[db.WeaponDraw(rarity, 2)].ITEM_RARITY);
        Assert.Equal(1, db.WeaponUpgrade_(1, 40));
        Assert.Equal(420, db.DataGet_WeaponUpgrade(5, 2));
        Assert.Equal(new float[] { 420, 0, 0, 0, 11 }, db.DataGet_Armor(0, 3));
        // Armor index 8 gives five zeros, like the empty weapon row.
        Assert.Equal(new float[5], db.DataGet_Armor(8, 3));
        World.Game.ArmorLv[1] = 1;
        // The armor summary is read after ArmorLv[1] is set to 1, so the four values include that
        // level.
        Assert.Equal(new float[] { 1110, 160, 9, 3 }, db.DataGet_Armor_InforData());
        World.Game.UpgradeLv[0] = 3;
        World.Game.UpgradeLv[7] = 5;
        Assert.Equal(370, db.DataGet_Upgrade_Price(0));
        Assert.Equal(15, db.DataGet_Upgrade_Data(7));
        Assert.Equal(0, db.DataGet_Upgrade_Data(0));
        Assert.Equal(new float[] { 215, 1.5f, 8, 3 }, db.DataGet_W1(4, 1));
        // Seeding makes the 300 draws repeat. Normal draws produce exactly 1, 2 and 3, and premium
        // draws exactly 3, 4 and 5.
        UnityHost.Seed(7);
        var normal = Enumerable.Range(0, 300).Select(_ => db.NormalPersent()).ToList();
        var premium = Enumerable.Range(0, 300).Select(_ => db.PremiumPersent()).ToList();
        Assert.Equal(new[] { 1, 2, 3 }, normal.Distinct().OrderBy(x => x));
        Assert.Equal(new[] { 3, 4, 5 }, premium.Distinct().OrderBy(x => x));
    }

    /// <summary>
    /// World.Make runs the lambda while the object is inactive, so every widget is set before the
    /// card's Awake.
    /// </summary>
    static PlayerInfor1 Card(bool lobby, bool saveLv)
    {
        return World.Make<PlayerInfor1>(p =>
        {
            p.INLOBBY = lobby; p.SaveLv = saveLv;
            p.PlayerLv = World.Label(); p.PlayerExp = World.Label(); p.PlayerName = World.Label();
            p.ExpBar = World.Slider(); p.Sprite_Rank = World.Sprite();
        });
    }

    [Fact]
    public void J05_PlayerCard()
    {
        World.Reset();
        World.Boot();
        PlayerInfor1 card = Card(true, false);
        Assert.Equal("1", card.PlayerLv.text);
        // The initial level 1 card shows 300 as the exp needed.
        Assert.Equal("(0/300)", card.PlayerExp.text);
        Assert.Equal("rank_01", card.Sprite_Rank.spriteName);
        Assert.Equal("PLAYER00", card.PlayerName.text);

        // At 500 exp the card shows level 2 with (200/500), and 200/500 gives the 0.4 bar.
        World.Game.playerExp = 500;
        // Saving comes before authenticate and before the SaveLv card. LoadData then shows that
        // level 2 and the "Local Player" name came from the card.
        Singleton<DataManager>.Instance.SaveData();
        PlayGameServices.authenticate();
        card = Card(true, true);
        Assert.Equal("2", card.PlayerLv.text);
        Assert.Equal("(200/500)", card.PlayerExp.text);
        Assert.Equal(0.4f, card.ExpBar.value, 3);
        Assert.Equal("rank_02", card.Sprite_Rank.spriteName);
        Assert.Equal("Local Player", card.PlayerName.text);
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(2, World.Game.playerLevel);
        Assert.Equal("Local Player", World.Game.UserName);

        World.Game.playerExp = 90000;
        // Turning the object off and on makes the card refresh with the new exp. At 90000 it shows
        // "(MAX LV)" and rank_015.
        card.gameObject.SetActive(false);
        card.gameObject.SetActive(true);
        Assert.Equal("(MAX LV)", card.PlayerExp.text);
        Assert.Equal("rank_015", card.Sprite_Rank.spriteName);
    }

    [Fact]
    public void J06_LoadingScreens()
    {
        World.Reset();
        var load = World.Make<loading>(l => { l.NextScene = "3_Lobby"; l.Time_Next = 2; l.persent_bar = World.Slider(); });
        // With Time_Next 2, the bar is half full after 1 s and the level has not changed. The
        // lobby loads only after 2.1 s in total.
        UnityHost.Run(1f);
        Assert.Equal(0.5f, load.persent_bar.value, 2);
        Assert.Equal("1_Start", Application.loadedLevelName);
        UnityHost.Run(1.1f);
        Assert.Equal("3_Lobby", Application.loadedLevelName);

        string[] maps = { "M1", "M2", "M3", "M4", "M5" };
        World.Reset();
        PlayerPrefs.SetInt("STAGE", 15);
        // STAGE 15 selects "M2" from the five maps. STAGE_ETC 3 selects "M4" in the next block.
        World.Make<loading_togame>(l => { l.NextScene = maps; l.Time_Next = 1; l.persent_bar = World.Slider(); });
        UnityHost.Run(1.1f);
        Assert.Equal("M2", Application.loadedLevelName);

        World.Reset();
        PlayerPrefs.SetInt("STAGE_ETC", 3);
        World.Make<loading_togame_etc>(l => { l.NextScene = maps; l.Time_Next = 1; l.persent_bar = World.Slider(); });
        UnityHost.Run(1.1f);
        Assert.Equal("M4", Application.loadedLevelName);

        World.Reset();
        var fade = World.Make<UISprite>().gameObject.Add<NextScene_Alpha>(n => { n.TransTime = 1; n.WaitTime = 1; n.NextScne = "Out"; n.ThisType = NextScene_Alpha.TYPE.FadeOut; });
        // The fade is fully transparent by 1.5 s, but the scene changes only after WaitTime, by
        // 2.1 s in total.
        UnityHost.Run(1.5f);
        Assert.True(fade.GetComponent<UISprite>().color.a <= 0f);
        Assert.Equal("1_Start", Application.loadedLevelName);
        UnityHost.Run(0.6f);
        Assert.Equal("Out", Application.loadedLevelName);

        World.Reset();
        // With no WaitTime or type set, "In" is loaded within 1.1 s.
        World.Make<UISprite>().gameObject.Add<NextScene_Alpha>(n => { n.TransTime = 1; n.NextScne = "In"; });
        UnityHost.Run(1.1f);
        Assert.Equal("In", Application.loadedLevelName);

        // The promo fetch fails here: the error path loads NEXTSCENE at once, not after 15 s.
        World.Reset();
        UnityHost.SetLanguage(SystemLanguage.Korean);
        World.Make<opernurl>(o => { o.NEXTSCENE = "2_Title"; o.Android_Game = true; });
        UnityHost.Step();
        UnityHost.Step();
        Assert.Equal("2_Title", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
    }

    [Fact]
    public void J07_FrameRateAndPlayTime()
    {
        World.Reset();
        World.Make<fps60>();
        UnityHost.Step();
        Assert.Equal(60, Application.targetFrameRate);
        World.Make<FPS60>(f => f.FrameRate = 30);
        UnityHost.Step();
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        // FrameManager sets 60 as soon as it is made, before any Step.
        World.Make<FrameManager>();
        Assert.Equal(60, Application.targetFrameRate);

        World.Boot();
        var timer = World.Make<TimeManger_>();
        timer.StartTimeCheck();
        // 12.9 s is stored as 12 whole seconds. LoadData shows that the value was saved. One more
        // second brings the total to 13.
        UnityHost.Run(12.9f);
        timer.StopTimeCheck();
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(12, World.Game.Infor_PlayTime);
        timer.StartTimeCheck();
        UnityHost.Run(1f);
        timer.StopTimeCheck();
        Assert.Equal(13, World.Game.Infor_PlayTime);
    }

    [Fact]
    public void J08_DebugOverlays()
    {
        World.Reset();
        World.Boot();
        var debug = World.Make<DebugManager>();
        UnityHost.Step();
        for (int i = 1; i <= 6; i++) debug.GetData("line " + i);
        Assert.EndsWith("line 6", debug.DebugText[0]);
        Assert.EndsWith("line 2", debug.DebugText[4]);
        UnityHost.Step();
        // Labels are drawn only in TestMode, five of them, one per kept entry.
        Assert.Empty(UnityHost.Labels);
        debug.TestMode = true;
        UnityHost.Step();
        Assert.Equal(5, UnityHost.Labels.Count);

        // With DataManager in TestMode, the "save" button writes gold 77, as LoadData proves.
        // "Delete" then removes the "gameData" key.
        Singleton<DataManager>.Instance.TestMode = true;
        World.Game.gold = 77;
        UnityHost.ClickButton("save");
        UnityHost.Step();
        Assert.EndsWith("Data Save", debug.DebugText[0]);
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(77, World.Game.gold);
        UnityHost.ClickButton("Delete");
        UnityHost.Step();
        Assert.False(PlayerPrefsPro2.HasKey("gameData"));

        // The "ITEM NAME" button logs the name of item idid 15, which is "Rifle".
        World.Make<Test>(t => t.idid = 15);
        UnityHost.ClickButton("ITEM NAME");
        UnityHost.Step();
        Assert.True(World.Logged("Rifle 15"));
    }
}
