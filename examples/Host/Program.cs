// The host for the first scene, as Unity would run it: builds the boot objects with their
// inspector values, steps frames until the loading screen opens "3_Lobby", then prints the game.
// The save lives in the file UNITY_PREFS_FILE names (default: game.prefs.json here), so a second
// run loads the first run's save.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static TextAsset Csv(string name)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name + ".csv")));
    }

    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Main()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PREFS_FILE")))
            Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", Path.GetFullPath("game.prefs.json"));
        UnityHost.Reset("1_Start");

        Make<DataManager>("DataManager").ThisScene = "1_Start";
        DataTableManager tables = Make<DataTableManager>("DataTableManager");
        tables.csv_Weapon = new[] { Csv("RefWeapon_1"), Csv("RefWeapon_2"), Csv("RefWeapon_3"), Csv("RefWeapon_4") };
        tables.csv_Skin = Csv("RefSkin");
        tables.csv_Language = Csv("RefLanguage");
        tables.csv_InforText = Csv("RefInforText");
        Make<DataBaseScript>("DataBaseScript");
        Make<FrameManager>("FrameManager");
        Make<DebugManager>("DebugManager");
        Make<LV_Manager>("LV_Manager");
        loading load = Make<loading>("loading");
        load.NextScene = "3_Lobby";
        load.Time_Next = 2;
        load.persent_bar = Make<UISlider>("persent_bar");

        while (Application.loadedLevelName != "3_Lobby" && !UnityHost.QuitRequested) UnityHost.Step(0.1f);
        UnityHost.Step(0.1f);

        DataManager.GameData game = Singleton<DataManager>.Instance.gameData;
        Console.WriteLine("Level: " + Application.loadedLevelName);
        Console.WriteLine("Player: " + game.playerName);
        Console.WriteLine("Gold: " + game.gold + "  Gems: " + game.gem + "  Potions: " + game.PotionHave);
        Console.WriteLine("Equipped weapons: " + string.Join(", ", new[] {
            tables.refWeapon_1[game.WeaponInven_1[0].WeaponNum].ITEM_NAME, tables.refWeapon_2[game.WeaponInven_2[0].WeaponNum].ITEM_NAME,
            tables.refWeapon_3[game.WeaponInven_3[0].WeaponNum].ITEM_NAME, tables.refWeapon_4[game.WeaponInven_4[0].WeaponNum].ITEM_NAME }));
    }
}
