/*
 * Drives the lobby through messages, Escape presses and simulated time. It checks which panels are
 * open, which scene loads, what lands in PlayerPrefs, and what the ad, analytics and Play Games
 * objects record. Lobby rebuilds the world for a given kill count, wires URLs, sound sprites and a
 * disabled camera animation into a Lobby_Script, and runs one frame. Shown lists the active panels
 * among States, so each check compares the whole set of open panels. Delayed steps such as scene
 * loads after play, restarting after a cloud load, and quitting are advanced with UnityHost.Run.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Panel fields Shown looks at, listed in this order.
    /// </summary>
    static readonly string[] States = { "UI_NORMAL", "UI_OPTION", "UI_GPC", "UI_REVIEW", "UI_EXIT", "UI_Loading", "UI_R_SAVE", "UI_R_LOAD", "UI_INFOR" };

    /// <summary>
    /// kills sets Infor_KillMonster before the lobby starts. In J09, 19 gives the normal panel with
    /// the starter kit, and 20 gives the review prompt.
    /// </summary>
    static Lobby_Script Lobby(int kills = 0)
    {
        World.Reset();
        World.Boot();
        World.Managers();
        World.Game.Infor_KillMonster = kills;
        Lobby_Script lobby = World.Make<Lobby_Script>(l =>
        {
            World.Panels(l);
            l.URL_FACEBOOK = "facebook"; l.URL_COMMU = "commu"; l.URL_NAVER = "naver"; l.URL_REVIEW = "review";
            l.SPRITE_BGM = World.Sprite(); l.SPRITE_EFFECT = World.Sprite();
            l.CamAni_togame = World.Make<Animation>(a => a.enabled = false);
        });
        UnityHost.Step();
        return lobby;
    }

    /// <summary>
    /// Comma-joined names of the active panels. An empty string means none of them is open.
    /// </summary>
    static string Shown(Lobby_Script l) { return string.Join(",", World.Active(l, States)); }

    [Fact]
    public void J09_LobbyPanels()
    {
        Lobby_Script lobby = Lobby(19);
        Assert.Equal("UI_NORMAL", Shown(lobby));
        Assert.True(lobby.UI_STARTERKIT.activeSelf);
        Assert.True(lobby.UI_INFOR_ALL.activeSelf && !lobby.UI_INFOR_NONE.activeSelf);

        lobby = Lobby(20);
        Assert.Equal("UI_REVIEW", Shown(lobby));
        // Escape closes the review prompt. The next Escape opens the exit panel and shows the
        // banner, and a third closes it and hides the banner again.
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));

        AdMobAndroid.bannerHidden = true;
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("UI_EXIT", Shown(lobby));
        Assert.False(AdMobAndroid.bannerHidden);
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));
        Assert.True(AdMobAndroid.bannerHidden);

        // Each of these messages opens its own panel alone, and tox returns to the normal panel.
        foreach (var (message, panel) in new[] { ("toinfor", "UI_INFOR"), ("to_s_save", "UI_R_SAVE"), ("to_s_load", "UI_R_LOAD") })
        {
            lobby.Send(message);
            UnityHost.Step();
            Assert.Equal(panel, Shown(lobby));
            lobby.Send("tox");
            UnityHost.Step();
            Assert.Equal("UI_NORMAL", Shown(lobby));
        }
        lobby.Send("Btn_Lobby_", 1);
        UnityHost.Step();
        Assert.Equal("UI_OPTION", Shown(lobby));
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));
        // Closing the review with tox_review stores REVIEW as 1.
        lobby.Send("Btn_Lobby_", 3);
        lobby.Send("tox_review");
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));
        Assert.Equal(1, PlayerPrefs.GetInt("REVIEW"));

        // Switching the info display off swaps the two info panels and stores L_INFOR as 1.
        // Switching it on brings the full panel back.
        lobby.Send("btn_infor_off");
        Assert.True(!lobby.UI_INFOR_ALL.activeSelf && lobby.UI_INFOR_NONE.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("L_INFOR"));
        lobby.Send("btn_infor_on");
        Assert.True(lobby.UI_INFOR_ALL.activeSelf);
        Assert.All(World.Sounds(), s => Assert.Equal(0, s));
    }

    [Fact]
    public void J10_LobbyOptions()
    {
        Lobby_Script lobby = Lobby();
        AudioSource music = BGM_MANAGER.instance.thisaudio;
        Assert.Equal("BTN_ON", lobby.SPRITE_BGM.spriteName);
        // Each BGM press flips both the sprite and the music mute. The first press stores bgmoff
        // as 1.
        lobby.Send("BTN_BGM");
        Assert.Equal(1, PlayerPrefs.GetInt("bgmoff"));
        Assert.Equal("BTN_OFF", lobby.SPRITE_BGM.spriteName);
        Assert.True(music.mute);
        lobby.Send("BTN_BGM");
        Assert.Equal("BTN_ON", lobby.SPRITE_BGM.spriteName);
        Assert.False(music.mute);

        lobby.Send("BTN_EFFECT");
        Assert.Equal("BTN_OFF", lobby.SPRITE_EFFECT.spriteName);
        Assert.Equal(1, PlayerPrefs.GetInt("EFFECT_"));
        lobby.Send("BTN_EFFECT");
        Assert.Equal("BTN_ON", lobby.SPRITE_EFFECT.spriteName);

        // Picking language 2 stores it and reloads 3_Lobby.
        lobby.Send("BTN_LANGUAGE", 2);
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Assert.Equal("3_Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void J11_LeavingTheLobby()
    {
        Lobby_Script lobby = Lobby();
        // Each menu message loads its scene at once.
        foreach (var (message, scene) in new[] { ("toweapon", "5_Weapon"), ("tochar", "6_Character"), ("tomine", "10_Mine"), ("toupgrade", "11_Upgrade"), ("toarmor", "12_Armor") })
        {
            lobby.Send(message);
            Assert.Equal(scene, Application.loadedLevelName);
        }
        World.Make<Button_ToScene>(b => b.NEXTSCENE = "7_Select").Send("OnClick");
        Assert.Equal("7_Select", Application.loadedLevelName);
        // Shop buttons store the tab to open: STARTERKIT is 5 and FREE is 2. UP3 stores UPGRADE as
        // 2 and loads 11_Upgrade.
        World.Make<Button_ToShop>(b => b.STATE_IGAWDA = Button_ToShop.State_Toshop.STARTERKIT).Send("OnClick");
        Assert.Equal(5, PlayerPrefs.GetInt("SHOP"));
        Assert.Equal("4_Shop", Application.loadedLevelName);
        World.Make<Button_ToShop>(b => b.STATE_IGAWDA = Button_ToShop.State_Toshop.FREE).Send("OnClick");
        Assert.Equal(2, PlayerPrefs.GetInt("SHOP"));
        World.Make<Button_ToUpgrade>(b => b.STATE_IGAWDA = Button_ToUpgrade.State_Toshop.UP3).Send("OnClick");
        Assert.Equal(2, PlayerPrefs.GetInt("UPGRADE"));
        Assert.Equal("11_Upgrade", Application.loadedLevelName);

        lobby.Send("tofacebook");
        lobby.Send("tocommu");
        // With Language set to 1, tocommu opens URL_NAVER in place of URL_COMMU. All four URLs are
        // opened in order.
        PlayerPrefs.SetInt("Language", 1);
        lobby.Send("tocommu");
        lobby.Send("toreview");
        Assert.Equal(new[] { "facebook", "commu", "naver", "review" }, UnityHost.OpenedUrls);
        Assert.Equal(1, PlayerPrefs.GetInt("REVIEW"));

        lobby = Lobby();
        World.Make<ToBackBtn>(b => b.BackScene = "3_Lobby");
        // Play hides every panel and plays the camera animation once. 1_Start has loaded by 0.9
        // seconds, and 7_Select 0.2 seconds later.
        lobby.Send("toplay");
        Assert.Equal("", Shown(lobby));
        Assert.True(lobby.CamAni_togame.enabled);
        Assert.Single(lobby.CamAni_togame.played);
        UnityHost.Run(0.9f);
        Assert.Equal("1_Start", Application.loadedLevelName);
        UnityHost.Run(0.2f);
        Assert.Equal("7_Select", Application.loadedLevelName);

        lobby = Lobby();
        // With a ToBackBtn present, Escape loads its BackScene.
        World.Make<ToBackBtn>(b => b.BackScene = "2_Title");
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("2_Title", Application.loadedLevelName);

        lobby = Lobby();
        // Exit ends the analytics session at once, but quit is requested only after 0.2 seconds
        // pass.
        lobby.Send("toexit");
        Assert.Contains("endSession", IgaworksUnityAOS.IgaworksUnityPluginAOS.calls);
        Assert.False(UnityHost.QuitRequested);
        UnityHost.Run(0.2f);
        Assert.True(UnityHost.QuitRequested);
    }

    [Fact]
    public void J12_LobbyInfo()
    {
        Lobby();
        // 3725 seconds is 1 h 2 min 5 s, shown as 01:02:05.
        World.Game.Infor_PlayTime = 3725;
        World.Game.Infor_KillMonster = 42;
        World.Game.key = 3;
        World.Game.scroll[1] = 4;
        World.Game.material[3] = 5;
        PlayerPrefs.SetString("NOTICE1", "Double gold weekend");
        var info = World.Make<Lobby_Information>(l => l.Label_Information = Enumerable.Range(0, 9).Select(i => World.Label()).ToArray());
        var player = World.Make<Lobby_Player_Infor>(l => l.Label_Information = Enumerable.Range(0, 7).Select(i => World.Label()).ToArray());
        var notice = World.Make<Lobby_Event>(l => l.Label_Event = World.Label());
        var top = World.Make<UI_TOPFORM>(t =>
        {
            t.InShop = true; t.WithKey = true;
            t.LABEL_GOLD = World.Label(); t.LABEL_GEM = World.Label(); t.LABEL_T1 = World.Label(); t.LABEL_T2 = World.Label(); t.LABEL_KEY_1 = World.Label();
        });
        var material = World.Make<BTN_Material>(b => { b.thisnum = 3; b.Label_Num_ = World.Label(); });
        UnityHost.Step();
        Assert.Equal(new[] { "300", "36", "0.12", "30", "140", "70", "0%", "0%", "0%" }, info.Label_Information.Select(l => l.text));
        Assert.Equal(new[] { "01:02:05", "42", "0" }, player.Label_Information.Take(3).Select(l => l.text));
        Assert.Equal("Double gold weekend", notice.Label_Event.text);
        // After one Step, the top bar shows the new gold, the gems, scroll[1] and the key count.
        World.Game.gold = 1500;
        UnityHost.Step();
        Assert.Equal(new[] { "1500", "0", "4", "3" }, new[] { top.LABEL_GOLD.text, top.LABEL_GEM.text, top.LABEL_T2.text, top.LABEL_KEY_1.text });
        Assert.Equal("5", material.Label_Num_.text);

        var stars = World.Make<SetGradeStar>(s => s.Sprite_Star = Enumerable.Range(0, 5).Select(i => World.Sprite()).ToArray());
        // SetStar(3) fills the first three stars and empties the rest.
        stars.SetStar(3);
        Assert.Equal(new[] { "star_full", "star_full", "star_full", "star_empty", "star_empty" }, stars.Sprite_Star.Select(s => s.spriteName));

        // Skin 2 of part 0 costs 3000 souls: one short keeps it locked.
        World.Game.skin_soul[2] = 2999;
        // Checked straight after creation, with no Step: below the cost, the count is red and the
        // lock shows.
        var soul = World.Make<BTN_SkinSoul>(b => { b.thisnum = 2; b.Label_Num_ = World.Label(); b.UI_LOCK = World.Ob(); b.UI_UNLOCK = World.Ob(); });
        Assert.Equal("2999/3000", soul.Label_Num_.text);
        Assert.Equal(Color.red, soul.Label_Num_.color);
        Assert.True(soul.UI_LOCK.activeSelf && !soul.UI_UNLOCK.activeSelf);
        Assert.False(World.Game.SkinHave_1[2]);
        World.Game.skin_soul[2] = 3000;
        // Re-enabling the button rechecks the count. At 3000 it unlocks, and the reloaded save
        // shows skin 2 owned.
        soul.gameObject.SetActive(false);
        soul.gameObject.SetActive(true);
        Assert.True(!soul.UI_LOCK.activeSelf && soul.UI_UNLOCK.activeSelf);
        Singleton<DataManager>.Instance.LoadData();
        Assert.True(World.Game.SkinHave_1[2]);
    }

    [Fact]
    public void J13_CloudSave()
    {
        Lobby_Script lobby = Lobby();
        // The first save while signed out only signs in and writes no snapshot.
        lobby.Send("tosave");
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Empty(PlayGameServices.snapshots);

        // Once signed in, saving shows the loading panel and writes USERDATA_PZW. Its text does
        // not contain the word gold.
        World.Game.gold = 900;
        lobby.Send("tosave");
        UnityHost.Step();
        Assert.Equal("UI_Loading", Shown(lobby));
        string stored = System.Text.Encoding.UTF8.GetString(PlayGameServices.snapshots["USERDATA_PZW"]);
        Assert.DoesNotContain("gold", stored);
        lobby.Send("saveend");
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));
        Assert.Equal("Data Save(Complete)", World.Message());

        World.Game.gold = 5;
        // An empty cloud string leaves the data as it was.
        Singleton<DataManager>.Instance.LoadData_Cloud("");
        Assert.Equal(5, World.Game.gold);
        lobby.Send("toload");
        UnityHost.Step();
        Assert.Contains("loadSnapshot USERDATA_PZW", PlayGameServices.shown);
        Assert.Equal("UI_Loading", Shown(lobby));
        // Loading the stored snapshot restores 900 gold, which survives a reload from the save.
        // The game then restarts through 1_Start back to 3_Lobby.
        lobby.Send("loadend", stored);
        Assert.Equal(900, World.Game.gold);
        World.Game.gold = 1;
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(900, World.Game.gold);
        UnityHost.Run(1.4f);
        Assert.Equal("1_Start", Application.loadedLevelName);
        UnityHost.Run(0.2f);
        Assert.Equal("3_Lobby", Application.loadedLevelName);

        lobby = Lobby();
        // A load error returns to the normal panel with its message.
        PlayGameServices.authenticate();
        lobby.Send("toload");
        lobby.Send("loadend_error");
        UnityHost.Step();
        Assert.Equal("UI_NORMAL", Shown(lobby));
        Assert.Equal("hasDataAvailable", World.Message());
    }

    [Fact]
    public void J14_LeaderboardsAndAchievements()
    {
        Lobby_Script lobby = Lobby();
        SocialManager social = SocialManager.instance;
        // Before sign-in, scores, achievements and leaderboard views record nothing.
        social.RankEnd(0, 10);
        social.AchieveEnd(1);
        social.ViewRank(0, 0);
        Assert.Empty(PlayGameServices.scores);
        Assert.Empty(PlayGameServices.achievements);
        Assert.Empty(PlayGameServices.shown);

        // The first toachieve only signs in. The next shows achievements, then toleader shows
        // leaderboards.
        lobby.Send("toachieve");
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Empty(PlayGameServices.shown);
        lobby.Send("toachieve");
        lobby.Send("toleader");
        Assert.Equal(new[] { "achievements", "leaderboards" }, PlayGameServices.shown);

        World.Game.playerLevel = 7;
        // Codes 0 to 13 post 13 scores, and code 13 posts nothing. Code 4 (X1) posts playerLevel 7
        // rather than 104, while code 12 (B0) posts its value 112.
        for (int code = 0; code <= 13; code++) social.RankEnd(code, 100 + code);
        Assert.Equal(new[] { "M0", "M1", "M2", "X0", "X1", "S0", "S1", "S2", "S3", "E0", "E1", "E2", "B0" }, PlayGameServices.scores.Select(s => s.Key));
        Assert.Equal(7, PlayGameServices.scores[4].Value);
        Assert.Equal(112, PlayGameServices.scores[12].Value);
        // Achievements 0 to 14 unlock A0 to A13, and 14 adds nothing.
        for (int a = 0; a <= 14; a++) social.AchieveEnd(a);
        Assert.Equal(Enumerable.Range(0, 14).Select(i => "A" + i), PlayGameServices.achievements);
        // ViewRank(1,2) shows S2 and ViewRank(3,0) shows B0, while ViewRank(4,0) shows nothing.
        social.ViewRank(1, 2);
        social.ViewRank(3, 0);
        social.ViewRank(4, 0);
        Assert.Equal(new[] { "S2", "B0" }, PlayGameServices.shown.Skip(2));
    }
}
