/*
 * Covers the shop tabs and in-app purchase flow, the gem to gold exchange, and the upgrade screens
 * that spend gray blocks. Purchases go out through the GoogleIAB fake, which records each product
 * asked for. Rewards are granted only when BuySuccess is reported back. Each grant is saved,
 * logged in RewardManager and tracked through the analytics call list aliased as Tracked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Alias for the analytics plugin's recorded calls, read by the purchase and exchange
    /// assertions.
    /// </summary>
    static readonly System.Collections.Generic.List<string> Tracked = IgaworksUnityAOS.IgaworksUnityPluginAOS.calls;

    [Fact]
    public void J25_Shop()
    {
        World.Reset();
        World.Boot();
        World.Managers();
        // The SHOP pref chooses which tab opens first.
        PlayerPrefs.SetInt("SHOP", 1);
        Shop_Script shop = World.Make<Shop_Script>(s => World.Panels(s));
        UnityHost.Step();
        Assert.Equal(Color.green, shop.SPRITE_BTN[1].color);
        Assert.True(shop.UI_SHOP[1].activeSelf && !shop.UI_SHOP[0].activeSelf && shop.STARTERKIT_1_UI.activeSelf);
        shop.Send("SelectBtn", 3);
        Assert.True(shop.UI_SHOP[3].activeSelf && !shop.UI_SHOP[1].activeSelf);

        // Billing answers unpaid: asking grants nothing.
        shop.Send("purchase_inapp", 0);
        shop.Send("purchase_inapp", 4);
        Assert.Equal(new[] { "com.cymelix.pixelfworld.gempack1", "com.cymelix.pixelfworld.starterkit1" }, GoogleIAB.purchasesAsked);
        Assert.Equal(0, World.Game.gem);
        // A weapon in the last inventory slot makes the inventory full. The starter kit is then
        // refused before billing is asked, so the count stays at 2.
        World.Game.WeaponInven_1[99].WeaponNum = 3;
        shop.Send("purchase_inapp", 4);
        Assert.Equal(2, GoogleIAB.purchasesAsked.Count);
        Assert.Equal("INVEN FULL..", World.Message());
        World.Game.WeaponInven_1[99].WeaponNum = 0;

        // What billing reports back on a completed purchase.
        shop.Send("BuySuccess", 1);
        shop.Send("BuySuccess", 4);
        Singleton<DataManager>.Instance.LoadData();
        // 550 gems from pack 1 plus the starter kit's gems make 1050.
        Assert.Equal(1050, World.Game.gem);
        // The starter kit puts weapon 15 into inventory slot 1 and marks STARTERKIT1, which hides
        // its button.
        Assert.Equal(15, World.Game.WeaponInven_1[1].WeaponNum);
        Assert.Equal(1, PlayerPrefs.GetInt("STARTERKIT1"));
        Assert.False(shop.STARTERKIT_1_UI.activeSelf);
        Assert.EndsWith("BUY GEM : +550", RewardManager.instance.DebugText[0]);
        Assert.Equal(new[] { "buy 550GEM_5000", "buy STARTER_5000" }, Tracked);

        shop.Send("GetGold", 2);
        Singleton<DataManager>.Instance.LoadData();
        // Exchange option 2 sets gold to 25000 and tracks CHANGE_25000G.
        Assert.Equal(new double[] { 2050, 25000 }, new[] { World.Game.gem, World.Game.gold });
        Assert.Equal("retention CHANGE_25000G", Tracked.Last());
        UnityHost.Run(2f);
        shop.Send("FakeInApp");
        Assert.Equal("ERROR 707", World.Message());
    }

    [Fact]
    public void J26_Upgrades()
    {
        World.Reset();
        World.Boot();
        World.Managers();
        // The UPGRADE pref chooses which upgrade tab opens first, here tab 2.
        PlayerPrefs.SetInt("UPGRADE", 2);
        var tabs = World.Make<Upgrade_Script>(u => { u.UI_UPGRADE = Enumerable.Range(0, 4).Select(i => World.Ob()).ToArray(); World.Panels(u); });
        var potion = World.Make<Upgrade_Potion>(u => { u.Price_Potion = 100; World.Panels(u); });
        var skill = World.Make<Upgrade_Skill_1>(u => { u.MAXLV_SKILL = 1; World.Panels(u); });
        var special = World.Make<Upgrade_Speacial>(u => World.Panels(u));
        UnityHost.Step();
        Assert.True(tabs.UI_UPGRADE[2].activeSelf && !tabs.UI_UPGRADE[0].activeSelf);
        Assert.Equal(Color.green, tabs.Sprite_Upside[2].color);
        tabs.Send("SelectUpgrade", 0);
        Assert.True(tabs.UI_UPGRADE[0].activeSelf && !tabs.UI_UPGRADE[2].activeSelf);

        // Too few blocks: nothing changes.
        World.Game.block_gray = 50;
        potion.Send("Upgrade_PU_1");
        Assert.Equal(2, World.Game.PotionHave);
        Assert.Equal("Not enough blocks", World.Message());
        // A failed upgrade leaves both the potion count and the blocks untouched.
        Assert.Equal(50, World.Game.block_gray);

        World.Game.block_gray = 1000;
        potion.Send("Upgrade_PU_1");
        potion.Send("Upgrade_PU_2");
        Assert.Equal("Potions : 3", potion.Label_LV_TEXT[0].text);
        Assert.False(potion.BTN_UPGRADE[0].activeSelf);
        // With Price_Potion 100, buying a potion takes the count to 3, and its button hides. The
        // next price shown for the second row is 50.
        Assert.Equal(new[] { "LV. 1", "50" }, new[] { potion.Label_LV_TEXT[1].text, potion.Label_Price_Upgrade[1].text });
        skill.Send("Upgrade_SU2_4");
        // MAXLV_SKILL 1 makes one skill upgrade the last, so that button hides while the others
        // stay.
        Assert.Equal(new[] { "LV. 1", "Dash cooldown -10%" }, new[] { skill.Label_LV_TEXT[3].text, skill.Label_INFOR_TEXT[3].text });
        Assert.False(skill.BTN_UPGRADE[3].activeSelf);
        Assert.True(skill.BTN_UPGRADE[0].activeSelf);
        special.Send("Upgrade_SU_4");
        Assert.Equal("Upgrade success +3%", special.Label_INFOR_TEXT[3].text);
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { World.Game.PotionHave, World.Game.UpgradeLv[2], World.Game.UpgradeLv[13], World.Game.UpgradeLv[7] });
        // The costs were 100 for the potion and 10 each for the other three upgrades: 1000 - 130 =
        // 870.
        Assert.Equal(1000 - 100 - 10 - 10 - 10, World.Game.block_gray);
    }
}
