/*
 * Checks how the first scene creates a new game and how saves round-trip through PlayerPrefsPro2.
 * New-game defaults are written only when the data manager starts in the start scene. A save
 * written in one world is read back in a fresh world over the same prefs. With no save present,
 * LoadData leaves memory as it is.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void J01_NewGame()
    {
        World.Reset("1_Start");
        World.Data("1_Start");
        var g = World.Game;
        Assert.Equal(1, g.WeaponInven_1[0].WeaponNum);
        Assert.Equal(1, g.WeaponInven_4[0].WeaponNum);
        Assert.True(g.SkinHave_1[0] && g.SkinHave_5[0]);
        Assert.Equal(2, g.PotionHave);
        Assert.Equal("a1b2c3Player", g.playerName);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sensity"));
        Assert.Equal(1, PlayerPrefs.GetInt("autofire"));
        // The save lives under PlayerPrefsPro2, not under a plain PlayerPrefs key of the same
        // name.
        Assert.True(PlayerPrefsPro2.HasKey("gameData"));
        Assert.False(PlayerPrefs.HasKey("gameData"));
        // The raw pref key is built from the MD5 hash bytes of "gameData", read back as a UTF-8
        // string. The stored value does not contain field names in plain text.
        string stored = PlayerPrefs.GetString(System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("gameData"))));
        Assert.NotEmpty(stored);
        Assert.DoesNotContain("WeaponInven", stored);

        // Started in another scene: nothing is created.
        World.Reset("3_Lobby");
        World.Data("1_Start");
        Assert.False(PlayerPrefsPro2.HasKey("gameData"));
        // A zero weapon number in slot 0 shows that no defaults were written outside the start
        // scene.
        Assert.Equal(0, World.Game.WeaponInven_1[0].WeaponNum);
    }

    [Fact]
    public void J02_LoadASave()
    {
        World.Reset("1_Start");
        UnityHost.SetLanguage(SystemLanguage.German);
        World.Data("1_Start");
        // German system language is stored as language code 9.
        Assert.Equal(9, PlayerPrefs.GetInt("Language"));
        World.Game.gold = 1234;
        World.Game.WeaponInven_2[3].Lv = 7;
        // Writing index 999 shows that stageClear has at least 1000 entries and that they survive
        // the save.
        World.Game.stageClear[999] = 5;
        Singleton<DataManager>.Instance.SaveData();

        // A fresh world over the same prefs: the first scene loads the save.
        UnityHost.Reset("1_Start", keepPrefs: true);
        World.Data("1_Start");
        Assert.Equal(1234, World.Game.gold);
        Assert.Equal(7, World.Game.WeaponInven_2[3].Lv);
        Assert.Equal(5, World.Game.stageClear[999]);
        Assert.Equal("a1b2c3Player", World.Game.playerName);

        // No save: LoadData keeps what is in memory and logs NotFound.
        PlayerPrefs.DeleteAll();
        World.Game.gold = 99;
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(99, World.Game.gold);
        Assert.True(World.Logged("NotFound : gameData Key"));
    }
}
