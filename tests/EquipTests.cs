/*
 * Drives the equipment screen, the skin list and the weapon draw through messages sent the way
 * button presses would, then checks labels, active objects and the saved game data. Screen builds
 * a fresh world, applies the caller's edits to the save, and wires player, weapon and star models
 * into an Equipment_Script. It then runs one frame so the screen's start-up code fills its labels.
 * Gold, levels and inventory slots are mostly checked after
 * Singleton<DataManager>.Instance.LoadData() reloads the save, so the asserts show stored values
 * rather than only what is held in memory. The weapon draw test builds its own scene with a card
 * prefab and steps simulated time to see the shop panel return.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EquipTests
{
    /// <summary>
    /// Builds n objects named name plus their index, switches every one on, and hands them to set
    /// on a new T. Starting all parts active lets later asserts show which ones the screen turned
    /// off.
    /// </summary>
    static GameObject Model<T>(string name, int n, System.Action<T, GameObject[]> set) where T : Component
    {
        var parts = Enumerable.Range(0, n).Select(i => World.Ob(name + i)).ToArray();
        foreach (var p in parts) p.SetActive(true);
        return World.Make<T>(c => set(c, parts)).gameObject;
    }

    /// <summary>The weapon/character scene: the inventory screen with its player and weapon models.</summary>
    static Equipment_Script Screen(System.Action<DataManager.GameData> save)
    {
        // The managers exist before save(World.Game) runs, so the caller's edits land in the data
        // the screen reads when it starts.
        World.Reset();
        World.Boot();
        World.Managers();
        save(World.Game);
        // Five skin sets of eight parts each back the player model.
        var skins = Enumerable.Range(0, 5).Select(i => Model<Skin_Set>("Skin" + i, 8, (s, p) => s.SkinOb = p)).ToArray();
        var player = World.Make<PlayerSkinSet>(p =>
        {
            p.Ob_Skinob = new[] { World.Make<MeshRenderer>(), World.Make<MeshRenderer>() };
            // Forty materials named M0 to M39. In J23, previewing skin 3 puts M3 on the first
            // renderer.
            p.PlayerSkin = Enumerable.Range(0, 40).Select(i => new Material { name = "M" + i }).ToArray();
            p.SkinOb = skins;
        });
        // Four weapon models, one for each inventory tab, each with 16 gun parts. J22 sees gun 0
        // shown on the primary tab and gun 1 after SelectSBTN 1.
        var guns = Enumerable.Range(0, 4).Select(i => Model<GetWeaponData>("Gun" + i, 16, (g, p) => g.WeaponOb = p)).ToArray();
        var weapon = World.Make<WeaponOb_Set>(w => w.WeaponOb = guns);
        var star = World.Make<SetGradeStar>(s => s.Sprite_Star = Enumerable.Range(0, 5).Select(i => World.Sprite()).ToArray());
        Equipment_Script eq = World.Make<Equipment_Script>(e =>
        {
            e.PlayerObject = player.gameObject; e.WeaponObject = weapon.gameObject; e.Ob_Star_W = star.gameObject;
            // Four animator controllers. Switching to tab 1 puts Ani1 on PlayerAni.
            e.Ani_All = Enumerable.Range(0, 4).Select(i => new RuntimeAnimatorController { name = "Ani" + i }).ToArray();
            e.Max_Skin_Upgrade = 10;
            World.Panels(e);
        });
        // One frame runs the start-up code, so labels and models are set before the caller checks
        // them.
        UnityHost.Step();
        return eq;
    }

    /// <summary>
    /// Drops the first five characters of each star sprite name, so star_full reads as full.
    /// </summary>
    static string[] Stars(Equipment_Script e) { return e.Ob_Star_W.GetComponent<SetGradeStar>().Sprite_Star.Select(s => s.spriteName.Substring(5)).ToArray(); }

    [Fact]
    public void J22_WeaponInventory()
    {
        // Slot 1 holds weapon 5 at level 2 and slot 2 holds weapon 9. Slot 0 keeps the weapon
        // shown at start as Rifle 1, with the Equiped button up.
        Equipment_Script eq = Screen(g =>
        {
            g.WeaponInven_1[1] = new WeaponInvenData_ { WeaponNum = 5, Lv = 2 };
            g.WeaponInven_1[2] = new WeaponInvenData_ { WeaponNum = 9 };
            g.gold = 1000;
        });
        var guns = eq.WeaponObject.GetComponent<WeaponOb_Set>().WeaponOb;
        Assert.Equal("Primary", eq.Label_TopText.text);
        Assert.Equal(new[] { "Rifle 1", "+0" }, new[] { eq.Label_1_W_Name.text, eq.Label_1_W_Lv.text });
        Assert.True(eq.BTN_W_EQUIPED.activeSelf && !eq.BTN_W_SELL.activeSelf);
        Assert.True(guns[0].GetComponent<GetWeaponData>().WeaponOb[1].activeSelf);

        // A list button for slot 1 that calls SelectI_Btn on the screen when clicked. One frame
        // lets it draw weapon 5's sprite and its +2.
        var button = World.Make<BTN_Weapon>(b =>
        {
            b.num = 1; b.target = eq.gameObject; b.functionName = "SelectI_Btn";
            b.StarOb = World.Make<SetGradeStar>(s => s.Sprite_Star = Enumerable.Range(0, 5).Select(i => World.Sprite()).ToArray()).gameObject;
            b.FrameOb = World.Ob(); b.Sprite_Item = World.Sprite(); b.Sprite_Color = World.Sprite(); b.Label_Plus = World.Label();
        });
        UnityHost.Step();
        Assert.Equal(new[] { "G_0_5", "+2" }, new[] { button.Sprite_Item.spriteName, button.Label_Plus.text });
        button.Send("OnClick");
        Assert.Equal(1, eq.NowSelectedNum);
        // Worked example: with 2000 gold the upgrade below leaves 600, which matches the 1400
        // upgrade price shown here. Three of five stars are full.
        Assert.Equal(new[] { "Rifle 5", "+2", "1600", "160+[99FF66]32", "1400", "500" },
            new[] { eq.Label_1_W_Name.text, eq.Label_1_W_Lv.text, eq.Label_1_W_Dps.text, eq.Label_1_W_Damage.text, eq.Label_1_W_Price_Upgrade.text, eq.Label_1_W_Price_Sell.text });
        Assert.Equal(new[] { "full", "full", "full", "empty", "empty" }, Stars(eq));
        Assert.True(eq.BTN_W_EQUIP.activeSelf && eq.BTN_W_SELL.activeSelf);
        Assert.True(guns[0].GetComponent<GetWeaponData>().WeaponOb[5].activeSelf && !guns[0].GetComponent<GetWeaponData>().WeaponOb[1].activeSelf);

        // Not enough gold: nothing changes.
        eq.Send("toupgrade_w");
        Assert.Equal(1000, World.Game.gold);
        Assert.Equal(2, World.Game.WeaponInven_1[1].Lv);
        Assert.Equal("Not enough gold", World.Message());
        // With 2000 gold the upgrade goes through. The reloaded save shows 600 gold and level 3,
        // and the label reads +3.
        World.Game.gold = 2000;
        eq.Send("toupgrade_w");
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(600, World.Game.gold);
        Assert.Equal(3, World.Game.WeaponInven_1[1].Lv);
        Assert.Equal("+3", eq.Label_1_W_Lv.text);

        // Equipping slot 1 swaps it with slot 0: weapons 1,5,9 become 5,1,9, and the selection
        // follows to slot 0.
        eq.Send("toselect_weapon");
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(new[] { 5, 1, 9 }, World.Game.WeaponInven_1.Take(3).Select(w => w.WeaponNum));
        Assert.Equal(0, eq.NowSelectedNum);
        Assert.True(eq.BTN_W_EQUIPED.activeSelf);

        // In sell mode, slot 2 holds weapon 9. Selling it takes gold from 600 to 1900 (+1300),
        // empties the slot to 0, and brings the not-sell panel back.
        eq.Send("tosell_inven");
        Assert.True(eq.UI_W_SELL.activeSelf && !eq.UI_W_NOTSELL.activeSelf);
        eq.Send("SelectI_Btn", 2);
        eq.Send("tosell_w");
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(1900, World.Game.gold);
        Assert.Equal(new[] { 5, 1, 0 }, World.Game.WeaponInven_1.Take(3).Select(w => w.WeaponNum));
        Assert.True(eq.UI_W_NOTSELL.activeSelf);

        // Paging right shows page 2 of 8, the second inventory panel and the left arrow. Paging
        // left returns to 1/8.
        eq.Send("toright");
        Assert.Equal("2/8", eq.Label_BotNum.text);
        Assert.True(eq.BTN_LEFT.activeSelf && eq.UI_INVEN_1[1].activeSelf && !eq.UI_INVEN_1[0].activeSelf);
        eq.Send("toleft");
        Assert.Equal("1/8", eq.Label_BotNum.text);
        // Tab 1 changes the title, the animator, the tab tint and the visible gun model together.
        eq.Send("SelectSBTN", 1);
        Assert.Equal("Secondary", eq.Label_TopText.text);
        Assert.Equal("Ani1", eq.PlayerAni.runtimeAnimatorController.name);
        Assert.Equal(Color.green, eq.S_BTN_SPRITE_1[1].color);
        Assert.True(guns[1].activeSelf && !guns[0].activeSelf);
    }

    [Fact]
    public void J23_Skins()
    {
        // Part 1 has skin 2 selected and owned. At start, part 0's model shows its skin-2 piece.
        Equipment_Script eq = Screen(g => { g.SelectedSkin[1] = 2; g.SkinHave_2[2] = true; g.gold = 1000; });
        PlayerSkinSet model = eq.PlayerObject.GetComponent<PlayerSkinSet>();
        Assert.True(model.SkinOb[0].GetComponent<Skin_Set>().SkinOb[2].activeSelf);
        eq.Send("SelectTBTN", 1);
        Assert.True(eq.UI_INFOR[1].activeSelf && !eq.UI_INFOR[0].activeSelf);
        Assert.Equal("Soldier", eq.Label_TopText.text);
        // Previewing skin 3 offers it for 200 gems, with Buy shown in place of Equip.
        eq.Send("Select_S_Btn", 3);
        Assert.Equal("M3", model.Ob_Skinob[0].material.name);
        Assert.Equal(new[] { "Soldier 4", "200", "Gem_01" }, new[] { eq.Label_S_Name.text, eq.Label_S_Price_Buy.text, eq.Sprite_S_Price_Type.spriteName });
        Assert.True(eq.BTN_S_BUY.activeSelf && !eq.BTN_S_EQUIP.activeSelf);

        // Not enough gems: nothing changes.
        eq.Send("buy_s");
        Assert.False(World.Game.SkinHave_1[3]);
        Assert.Equal("Not enough gems", World.Message());
        // With 500 gems the purchase costs 200, leaving 300, and Equip replaces Buy.
        World.Game.gem = 500;
        eq.Send("buy_s");
        Assert.Equal(300, World.Game.gem);
        Assert.True(eq.BTN_S_EQUIP.activeSelf && !eq.BTN_S_BUY.activeSelf);
        // Equip, then upgrade: gold goes from 1000 to 550, so the first level costs 450.
        // Ownership, selection and level are checked after the save is reloaded.
        eq.Send("toselect_Skin");
        eq.Send("toupgrade_s");
        Singleton<DataManager>.Instance.LoadData();
        Assert.True(World.Game.SkinHave_1[3]);
        Assert.Equal(new[] { 3, 1 }, new[] { World.Game.SelectedSkin[0], World.Game.SkinLv_1[3] });
        Assert.Equal(550, World.Game.gold);
        Assert.True(eq.BTN_S_EQUIPED.activeSelf);
        Assert.Equal("+1", eq.Label_S_Lv.text);
        Assert.Equal("[99FF66]100+10", eq.Label_S_HP.text);

        // A list button for skin 3, now equipped at level 1, shows its frame, its C_S_3 sprite and
        // +1 after one frame.
        var button = World.Make<BTN_Skin>(b => { b.num = 3; World.Panels(b); b.Label_Plus = World.Label(); });
        UnityHost.Step();
        Assert.True(button.FrameOb.activeSelf);
        Assert.Equal(new[] { "C_S_3", "+1" }, new[] { button.Sprite_Item.spriteName, button.Label_Plus.text });

        // On tab 1, skin 2 is already owned and selected, so Equiped shows. Skin 4 is previewed on
        // the model, and buying it is refused: gold stays 550 and the skin stays unowned.
        eq.Send("SelectSBTN_C", 1);
        eq.Send("Select_S_Btn", 2);
        Assert.True(eq.BTN_S_EQUIPED.activeSelf);
        eq.Send("Select_S_Btn", 4);
        Assert.True(model.SkinOb[0].GetComponent<Skin_Set>().SkinOb[4].activeSelf);
        eq.Send("buy_s");
        Assert.Equal(550, World.Game.gold);
        Assert.False(World.Game.SkinHave_2[4]);
    }

    [Fact]
    public void J24_WeaponDraw()
    {
        World.Reset();
        World.Boot();
        World.Managers();
        // One draw of each of the four kinds below uses up 1000 gold, 50 gems and both scrolls.
        World.Game.gold = 1500; World.Game.gem = 100; World.Game.scroll[0] = 1; World.Game.scroll[1] = 1;
        // The card prefab each draw shows. Its sprite, label, glow and five stars are read back
        // from the last live copy.
        GameObject card = UnityHost.Prefab("Card");
        var item = card.AddComponent<Weapon_Draw_Item>();
        item.Sprite_Weapon = card.AddComponent<UISprite>(); item.Label_Weapon = card.AddComponent<UILabel>();
        item.Sprite_Glow = new GameObject("Glow").AddComponent<UISprite>(); item.Sprite_Glow.transform.parent = card.transform;
        item.Sprite_Star = Enumerable.Range(0, 5).Select(i => { var s = new GameObject("Star").AddComponent<UISprite>(); s.transform.parent = card.transform; return s; }).ToArray();
        Weapon_Draw draw = World.Make<Weapon_Draw>(d =>
        {
            d.Price_Normal = 1000; d.Price_Primium = 50; d.WeaponDrawOb = card; d.SHOPUI = World.Ob();
            d.Label_Price_Normal = World.Label(); d.Label_Price_Primium = World.Label();
        });
        UnityHost.Step();
        Assert.Equal("1000", draw.Label_Price_Normal.text);

        // Counts draws per inventory. The second and third underscore fields of the sprite name
        // give the inventory and the weapon number, and each draw is expected in the next slot
        // from 1 upward.
        var filled = new int[4];
        foreach (string pay in new[] { "todraw_n", "todraw_p", "todraw_n_t", "todraw_p_t" })
        {
            draw.Send(pay);
            var shown = UnityHost.Live<Weapon_Draw_Item>().Last();
            string[] sprite = shown.Sprite_Weapon.spriteName.Split('_');
            var inven = new[] { World.Game.WeaponInven_1, World.Game.WeaponInven_2, World.Game.WeaponInven_3, World.Game.WeaponInven_4 }[int.Parse(sprite[1])];
            var row = new[] { DataTableManager.Instance.refWeapon_1, DataTableManager.Instance.refWeapon_2, DataTableManager.Instance.refWeapon_3, DataTableManager.Instance.refWeapon_4 }[int.Parse(sprite[1])][int.Parse(sprite[2])];
            Assert.Equal(int.Parse(sprite[2]), inven[++filled[int.Parse(sprite[1])]].WeaponNum);
            Assert.Equal(row.ITEM_NAME, shown.Label_Weapon.text);
            Assert.Equal(row.ITEM_RARITY, shown.Sprite_Star.Count(s => s.spriteName == "star_full"));
            // Rarity 1 to 5 sets both the number of full stars and the glow: white, blue, green,
            // yellow, red.
            Assert.Equal(new[] { Color.white, Color.blue, Color.green, Color.yellow, Color.red }[row.ITEM_RARITY - 1], shown.Sprite_Glow.color);
        }
        Singleton<DataManager>.Instance.LoadData();
        // After the four draws: 1500 - 1000 = 500 gold, 100 - 50 = 50 gems, both scrolls spent,
        // and four weapons counted.
        Assert.Equal(new double[] { 500, 50, 0, 0, 4 }, new double[] { World.Game.gold, World.Game.gem, World.Game.scroll[0], World.Game.scroll[1], World.Game.Infor_GetWeapons });
        // The shop panel stays hidden during the reveal and is back after 6.1 seconds.
        Assert.False(draw.SHOPUI.activeSelf);
        UnityHost.Run(6.1f);
        Assert.True(draw.SHOPUI.activeSelf);

        // Too little gold, then a full inventory: refused with their messages.
        draw.Send("todraw_n");
        Assert.Equal("NOT ENOUGH GOLD", World.Message());
        UnityHost.Run(2f);
        World.Game.gold = 5000;
        // Filling only slot 99 of the third inventory is enough to refuse a draw. No gold is taken
        // and no weapon is counted.
        World.Game.WeaponInven_3[99].WeaponNum = 2;
        draw.Send("todraw_n");
        Assert.Equal("INVENTORY IS FULL", World.Message());
        Assert.Equal(5000, World.Game.gold);
        Assert.Equal(4, World.Game.Infor_GetWeapons);
    }
}
