/*
 * Walks the stage select screen through difficulty choice, world map pages, the paged survival,
 * explore and boss lists, world map and stage buttons, and the mode launch calls. Each launch call
 * writes the mode, stage and difficulty prefs and then loads a loading scene. Select_Script keeps
 * one open panel in UI_ALL, and the On helper reads which panel that is. BTN_Worldmap and
 * UIButtonMessageStage read the saved best clears and forward clicks to the select object by
 * message name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectTests
{
    /// <summary>
    /// Makes n fresh objects named ob0, ob1 and so on, used as panel and button slots.
    /// </summary>
    static GameObject[] Obs(int n) { return Enumerable.Range(0, n).Select(i => World.Ob("ob" + i)).ToArray(); }
    /// <summary>
    /// Returns the index of the first active object, or -1 when none is active, so one call tells
    /// which panel is shown.
    /// </summary>
    static int On(GameObject[] obs) { return System.Array.FindIndex(obs, o => o.activeSelf); }

    [Fact]
    public void J15_StageSelect()
    {
        World.Reset();
        World.Boot();
        World.Managers();
        PlayerPrefs.SetInt("DIFFICULT", 2);
        World.Make<Map_Manager>(m => m.MapData_Manager = Enumerable.Range(0, 5).Select(i => new Map_Manager.MapData { MAPNAME = "Map " + i }).ToArray());
        Select_Script select = World.Make<Select_Script>(s =>
        {
            s.Label_MapName = World.Label(); s.Label_Difficult = World.Label(); s.Sprite_MM_Img = World.Sprite(); s.Label_Dif = World.Label();
            s.UI_ALL = Obs(5); s.UIOB_MAP = Obs(5);
            s.Sprite_Dif = Enumerable.Range(0, 5).Select(i => World.Sprite()).ToArray();
            s.Label_Upside_Etc = Enumerable.Range(0, 3).Select(i => World.Label()).ToArray();
            s.UI_INVEN_SURVIVAL = Obs(3); s.UI_INVEN_MIS = Obs(2); s.UI_INVEN_BOSS = Obs(1);
            s.BTN_RIGHT_ETC = Obs(3); s.BTN_LEFT_ETC = Obs(3);
        });
        UnityHost.Step();
        // Difficulty 2 is read from the DIFFICULT pref during the first Step.
        Assert.Equal(2, Select_Script.Difficult_Int);
        Assert.Equal("HARD", select.Label_Dif.text);
        Assert.Equal(Color.red, select.Label_Dif.color);
        Assert.Equal(Color.green, select.Sprite_Dif[2].color);
        Assert.Equal(0, On(select.UI_ALL));

        select.Send("SetDifficult", 4);
        Assert.Equal("FIRE HELL", select.Label_Dif.text);
        // Picking difficulty 4 turns the highlight on sprite 2 back to white.
        Assert.Equal(Color.white, select.Sprite_Dif[2].color);
        select.Send("s_worldmap", 3);
        Assert.Equal(1, On(select.UI_ALL));
        Assert.Equal(3, On(select.UIOB_MAP));
        Assert.Equal("Map 3", select.Label_MapName.text);
        // The map background sprite name is the map index plus one: map 3 gives MBG_4.
        Assert.Equal("MBG_4", select.Sprite_MM_Img.spriteName);

        select.Send("s_survival");
        Assert.Equal(2, On(select.UI_ALL));
        // Survival has three pages, one per entry in UI_INVEN_SURVIVAL, and opens on the first
        // page with only the right arrow shown.
        Assert.Equal("SURVIVAL 1/3", select.Label_Upside_Etc[0].text);
        Assert.True(select.BTN_RIGHT_ETC[0].activeSelf);
        Assert.False(select.BTN_LEFT_ETC[0].activeSelf);
        select.Send("toright_etc");
        select.Send("toright_etc");
        Assert.Equal("SURVIVAL 3/3", select.Label_Upside_Etc[0].text);
        // Two steps right reach page 3 of 3 (index 2). The right arrow hides on the last page and
        // the left arrow shows.
        Assert.Equal(2, On(select.UI_INVEN_SURVIVAL));
        Assert.False(select.BTN_RIGHT_ETC[0].activeSelf);
        Assert.True(select.BTN_LEFT_ETC[0].activeSelf);
        select.Send("toleft_etc");
        Assert.Equal("SURVIVAL 2/3", select.Label_Upside_Etc[0].text);
        // Escape and tox both leave the list, so the next list opens on its first page.
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal(0, On(select.UI_ALL));
        select.Send("s_mystery");
        Assert.Equal("EXPLORE 1/2", select.Label_Upside_Etc[1].text);
        select.Send("toright_etc");
        select.Send("tox");
        select.Send("s_boss");
        // Boss raid has a single page, so its right arrow is hidden from the start.
        Assert.Equal("BOSS RAID 1/1", select.Label_Upside_Etc[2].text);
        Assert.False(select.BTN_RIGHT_ETC[2].activeSelf);
        select.Send("tox");

        // The world map buttons: Maxstageclear 23 is map 2.
        World.Game.Maxstageclear = 23;
        BTN_Worldmap Map(int num) => World.Make<BTN_Worldmap>(b =>
        {
            World.Panels(b);
            b.num = num; b.Sprite_Circle = World.Sprite(); b.Label_MapName = World.Label();
            b.target = select.gameObject; b.functionName = "s_worldmap";
        });
        BTN_Worldmap done = Map(1), now = Map(2), locked = Map(3);
        UnityHost.Step();
        // The button before the current map shows as cleared (white), the current one green, and
        // later ones red and locked with their name hidden.
        Assert.Equal(new[] { Color.white, Color.green, Color.red }, new[] { done, now, locked }.Select(b => b.Sprite_Circle.color));
        Assert.True(done.LineOb.activeSelf && now.Rippleob.activeSelf && locked.LockOb.activeSelf && !locked.NameOb.activeSelf);
        Assert.Equal("Map 2", now.Label_MapName.text);
        locked.Send("OnClick");
        // A click on a locked map changes nothing, so the select screen stays on panel 0.
        Assert.Equal(0, On(select.UI_ALL));
        now.Send("OnClick");
        // The current button sends its num through s_worldmap, so map 2 opens.
        Assert.Equal(2, On(select.UIOB_MAP));

        // Stage buttons follow the chosen difficulty's best clear (normal: 4).
        World.Game.Maxstageclear_normal = 4;
        select.Send("SetDifficult", 1);
        UIButtonMessageStage Stage(int n) => World.Make<UIButtonMessageStage>(b =>
        {
            b.Stage_Num = n; b.Label_Stage = World.Label(); b.BTN_GO = World.Ob(); b.BTN_LOCK = World.Ob();
            b.Sprite_Mat = new[] { World.Sprite() }; b.target = select.gameObject; b.functionName = "tostart";
        });
        // With a normal best clear of 4, stage 5 is the next playable stage and stage 6 stays
        // locked.
        UIButtonMessageStage open = Stage(5), shut = Stage(6);
        Assert.True(open.BTN_GO.activeSelf && !open.BTN_LOCK.activeSelf && shut.BTN_LOCK.activeSelf);
        Assert.False(open.Sprite_Mat[0].gameObject.activeSelf);
        shut.Send("OnClick");
        // A click on a locked stage only plays sound 2 and stays in the scene.
        Assert.Equal(2, World.Sounds().Last());
        Assert.Equal("1_Start", Application.loadedLevelName);
        open.Send("OnClick");
        // Starting a stage writes its stage number, the chosen difficulty and mode 0.
        Assert.Equal(new[] { 5, 1, 0 }, new[] { PlayerPrefs.GetInt("STAGE"), PlayerPrefs.GetInt("DIFFICULT"), PlayerPrefs.GetInt("MODE_TYPE") });
        Assert.Equal("8_Loading_togame", Application.loadedLevelName);

        select.Send("play_mis", 2);
        // Each extra mode writes its own MODE_TYPE, 1 to 3, and passes its argument on as
        // STAGE_ETC.
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt("MODE_TYPE"), PlayerPrefs.GetInt("STAGE_ETC") });
        Assert.Equal("13_Loading_togame_survival", Application.loadedLevelName);
        select.Send("play_survival", 1);
        Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("MODE_TYPE"), PlayerPrefs.GetInt("STAGE_ETC") });
        Assert.Equal("14_Loading_togame_explore", Application.loadedLevelName);
        select.Send("play_boss", 0);
        Assert.Equal(3, PlayerPrefs.GetInt("MODE_TYPE"));
        Assert.Equal("15_Loading_togame_bossraid", Application.loadedLevelName);

        // play_boss_1 takes a key; with none it does nothing.
        Application.LoadLevel("7_Select");
        select.Send("play_boss_1", 2);
        Assert.Equal("7_Select", Application.loadedLevelName);
        World.Game.key = 1;
        select.Send("play_boss_1", 3);
        Assert.Equal(0, World.Game.key);
        Assert.Equal(3, PlayerPrefs.GetInt("DIFFICULT"));
        // The argument given to play_boss_1 becomes the stored difficulty once the key is spent.
        Assert.Equal("15_Loading_togame_bossraid", Application.loadedLevelName);

        select.Send("tox");
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        // With the lists closed, Escape leaves the select screen for the lobby.
        Assert.Equal("3_Lobby", Application.loadedLevelName);
    }
}
