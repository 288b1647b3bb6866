/*
 * Drives the gem mine through one full cycle: start mining, let simulated time pass, tap the
 * miner, reach the cap, collect, buy upgrades and leave. It then checks that mined gems survive a
 * reset that keeps PlayerPrefs. Mine_Script handles the buttons. MineManager.Instance holds the
 * count, interval and cap that Mine_Shop changes, and the mined count is mirrored into the MineGem
 * pref.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MineTests
{
    [Fact]
    public void J27_Mine()
    {
        World.Reset();
        World.Boot();
        World.Managers();
        PlayGameServices.authenticate();
        Mine_Script mine = World.Make<Mine_Script>(m => { World.Panels(m); m.EF_HIT = UnityHost.Prefab("Hit"); });
        // MAXLV_MINE 1 makes a single purchase reach the top level, which is why the speed upgrade
        // button is hidden after one buy.
        Mine_Shop shop = World.Make<Mine_Shop>(m => { m.MAXLV_MINE = 1; World.Panels(m); });
        UnityHost.Step();
        UnityHost.Step();
        MineManager manager = MineManager.Instance;
        Assert.True(mine.BTN_START.activeSelf && !mine.BTN_GETGEM.activeSelf);
        Assert.Equal(new[] { "Max(10)", "0 / 60s" }, new[] { mine.LABEL_MAXGEM.text, mine.LABEL_REGENGEM.text });

        // Nothing mined yet: GetGem does nothing.
        mine.Send("GetGem");
        Assert.Empty(mine.MinerAni.triggers);

        mine.Send("tostart");
        // 61 seconds passes the 60 s interval shown on the label once, so exactly one gem is
        // mined.
        UnityHost.Run(61f, 1f);
        Assert.Equal(1, manager.GetGem);
        Assert.Equal(1, PlayerPrefs.GetInt("MineGem"));
        Assert.True(!mine.BTN_START.activeSelf && mine.BTN_GETGEM.activeSelf);
        Assert.Equal("1", mine.LABEL_GETGEM.text);
        float before = manager.StreamInterval;
        mine.Send("touch_mine");
        // A tap on the miner adds one second to StreamInterval and plays sound 6.
        Assert.Equal(before + 1f, manager.StreamInterval);
        Assert.Equal(6, World.Sounds()[0]);
        Assert.NotNull(GameObject.Find("Hit(Clone)"));
        // 600 more seconds would give ten more gems at 60 s each, but the count stops at the cap
        // of 10 shown by the Max label.
        UnityHost.Run(600f, 1f);
        Assert.Equal(10, manager.GetGem);
        UnityHost.Step();
        Assert.Equal(Color.red, mine.LABEL_GETGEM.color);

        mine.Send("GetGem");
        // Reloading from storage shows the collected gems were saved, not only held in memory.
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(10, World.Game.gem);
        Assert.Equal(new[] { 0, 0 }, new[] { manager.GetGem, PlayerPrefs.GetInt("MineGem") });
        Assert.False(manager.Mine_Active);
        Assert.Equal("+10 GEM", World.Message());
        Assert.Equal(new[] { "Start_Mine", "End_Mine" }, mine.MinerAni.triggers);

        World.Game.block_gray = 100;
        shop.Send("upgrade_speed");
        shop.Send("upgrade_max");
        UnityHost.Step();
        // One level of each upgrade takes the interval from 60 to 55 seconds and the cap from 10
        // to 15.
        Assert.Equal(new[] { 55f, 15f }, new[] { manager.GetInterval, manager.MaxGetGem });
        Assert.Equal(new[] { "LV.1", "LV.1", "55 s per gem", "Max gems : 15" }, new[] { shop.Label_SpeedLv.text, shop.Label_MaxLv.text, shop.Label_NowSpeed.text, shop.Label_NowMax.text });
        Assert.True(!shop.UI_UPGRADEBTN_SPEED.activeSelf && shop.UI_UPGRADELABEL_SPEED.activeSelf);
        Assert.Equal(new[] { "A13", "A13" }, PlayGameServices.achievements);
        Singleton<DataManager>.Instance.LoadData();
        // The two upgrades cost 20 gray blocks together, 100 down to 80.
        Assert.Equal(80, World.Game.block_gray);
        mine.Send("tolobby");
        Assert.Equal("3_Lobby", Application.loadedLevelName);

        // Mined gems outlast a restart.
        mine.Send("tostart");
        // At the new 55 s interval, 56 seconds mine one gem.
        UnityHost.Run(56f, 1f);
        Assert.Equal(1, manager.GetGem);
        // The mined count comes back from the kept MineGem pref after the reset.
        UnityHost.Reset("10_Mine", keepPrefs: true);
        Assert.Equal(1, MineManager.Instance.GetGem);
    }
}
