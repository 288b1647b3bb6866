/*
 * Drives the battle scene on the stubbed engine. Battle builds one scene per call: prefs for mode,
 * stage, difficulty and etc, the effect and BGM managers, the enemy projectile prefab, the player,
 * the gun, the map manager and finally Game_Script, and then steps it twice. Each test begins with
 * Battle.Scene, which resets the world first. It then pokes components with SendMessage or Send
 * (OnTriggerEnter, OnHit_Bomb, button handlers), moves time with UnityHost.Step and UnityHost.Run,
 * and reads back labels, sprite names, statics such as Game_Script.GameState, Hp and GetGold, and
 * the save reloaded through DataManager.LoadData.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The game scene as the host builds it: player, gun, map manager, HUD and prefabs.</summary>
static class Battle
{
    /// <summary>
    /// Set anew by every Scene call. Enemy copies Bim into each enemy's bim, so an enemy prefab
    /// made before the current Scene holds the previous scene's projectile, or null.
    /// </summary>
    public static GameObject Player, Bim;
    /// <summary>
    /// The Collider on Player. Tests pass it to OnTriggerEnter to stand for the player touching a
    /// hazard or a pick-up.
    /// </summary>
    public static Collider PlayerBody;

    /// <summary>
    /// Select is lazy, so ToArray makes the prefabs and runs add on each in index order;
    /// Prefabs("Fx", 8) gives Fx0 to Fx7.
    /// </summary>
    static GameObject[] Prefabs(string name, int n, Action<GameObject> add = null)
    {
        return Enumerable.Range(0, n).Select(i => { var p = UnityHost.Prefab(name + i); add?.Invoke(p); return p; }).ToArray();
    }

    /// <summary>
    /// The child joins the parent's Hierarchy, so GetComponentsInChildren on the parent also
    /// searches it. Parenting keeps its world position at the origin.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var c = new GameObject(name);
        c.transform.parent = parent.transform;
        return c;
    }

    /// <summary>
    /// The object is named after its tag; J18 uses the "ItemEatBox" and "Mag" tags as the triggers
    /// a dropped item reacts to.
    /// </summary>
    public static Collider Body(string tag)
    {
        var go = new GameObject(tag) { tag = tag };
        return go.AddComponent<Collider>();
    }

    /// <summary>An enemy prefab (Enemy_Control_2) with its parts; it stays idle unless it sees the player.</summary>
    public static GameObject Enemy(int hp = 10, float sight = 0, Action<Enemy_Control_2> set = null)
    {
        // This is a prefab, not a live enemy; tests get live copies through Instantiate, Spawn or
        // the map manager's waves.
        GameObject e = UnityHost.Prefab("Enemy");
        e.tag = "Enemy";
        e.AddComponent<NavMeshAgent>(); e.AddComponent<Rigidbody>(); e.AddComponent<AudioSource>();
        GameObject body = Child(e, "Body");
        body.AddComponent<Renderer>();
        var c = e.AddComponent<Enemy_Control_2>();
        // J21 expects Damage 25 in a fired Bim_Script's damage, and GetGold 10 per kill matches
        // the 20 gold of the two-kill boss raid.
        c.hp = hp; c.GetGold = 10; c.GetExp = 10; c.Damage = 25; c.activedist = sight; c.attackdist = sight;
        c.at_interval = 1; c.At_DelayAnimation = 0.5f; c.at_aftertime = 0.5f;
        c.playerani = e.AddComponent<Animator>();
        // HpBar is nested under HpBar_Par; Text_Pos, bim_pos and bim_ranage are empty children of
        // the enemy.
        c.HpBar_Par = Child(e, "HpPar"); c.HpBar = Child(c.HpBar_Par, "HpBar"); c.Text_Pos = Child(e, "TextPos");
        c.bim_pos = Child(e, "BimPos"); c.bim_ranage = Child(e, "Range"); c.bim = Bim;
        // rgbob holds the body that has the Renderer; col holds the enemy's own Collider, which
        // ColliderOf finds.
        c.rgbob = new[] { body };
        c.col = new[] { e.AddComponent<Collider>() };
        // set runs last, so it can override any value above; J21 uses it for Type_Monster and
        // Phase_Ability.
        set?.Invoke(c);
        return e;
    }

    /// <summary>A new game with the battle scene of <paramref name="mode"/>, started and one frame run.</summary>
    public static Game_Script Scene(int mode = 0, int stage = 1, int etc = 0, int difficulty = 0, Action<InGame_MapManager> map = null, bool testMode = false, Action<DataManager.GameData> save = null)
    {
        // Reset, Boot and Managers run in this order before anything else. The save hook runs
        // after Managers and before any scene component is made, so J20's save edits show in the
        // values the scene starts with.
        World.Reset();
        World.Boot();
        World.Managers();
        save?.Invoke(World.Game);
        // The four prefs are written before the managers and Game_Script below are made; J16 later
        // expects tonext to raise STAGE from 1 to 2.
        PlayerPrefs.SetInt("MODE_TYPE", mode);
        PlayerPrefs.SetInt("STAGE", stage);
        PlayerPrefs.SetInt("DIFFICULT", difficulty);
        PlayerPrefs.SetInt("STAGE_ETC", etc);
        // Eight clips named fx0 to fx7 are shared by the effect manager and BGM. J18 parses the
        // digits after "fx" in each one-shot to check which clip played.
        var clips = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "fx" + i }).ToArray();
        World.Make<EffectManager_Ingame>(e =>
        {
            e.gameObject.AddComponent<AudioSource>();
            e.AudioSound_ = clips;
            // Each damage text prefab's Label_DamageTextLabel is a TextMesh on the same object;
            // J16 reads the label of the last live DamageText_Script.
            e.EffectText = Prefabs("Text", 4, p => p.AddComponent<DamageText_Script>().Label_DamageTextLabel = p.AddComponent<TextMesh>());
            e.EF_Ingame = Prefabs("Fx", 8);
            e.Object_Item = Prefabs("Item", 9, p => p.AddComponent<Item_Box>());
        });
        World.Make<BGM_GAME>(b => { b.gameObject.AddComponent<AudioSource>(); b.ClipAudio = clips; });
        // Made before the map hook below, whose Enemy calls copy it into each enemy.
        Bim = UnityHost.Prefab("Bim");
        Bim.AddComponent<Rigidbody>();
        var bim = Bim.AddComponent<Bim_Script>();
        bim.lifetime = 5;
        bim.EF_HIT = UnityHost.Prefab("BimHit");
        // These objects exist only to be found by name; J18 moves PlayerPos to test the magnet.
        new GameObject("PlayerTarget"); new GameObject("PlayerPos"); new GameObject("HITPOS");
        Player = new GameObject("Player") { tag = "Player" };
        PlayerBody = Player.AddComponent<Collider>();
        // The player is inactive while DemoFppCharaCS is added and its PLAYERANI set, and becomes
        // active again only afterwards, so the Animator is in place before the object turns
        // active.
        Player.SetActive(false);
        Player.AddComponent<DemoFppCharaCS>().PLAYERANI = Player.AddComponent<Animator>();
        Player.SetActive(true);
        World.Make<GunCS>();
        World.Make<InGame_MapManager>(m =>
        {
            m.StartPos = World.Ob("StartPos"); m.PlayerOb = Player;
            m.EnemyPosition = new[] { World.Ob("Spawn") };
            m.EnemyPosition[0].transform.position = new Vector3(50, 0, 0);
            // Three identical level entries, each level 5 with two waves: two enemies, then one.
            // J16 expects three kills over the whole stage.
            m.LevelDesign = Enumerable.Range(0, 3).Select(i => new InGame_MapManager.EnemyManager
            {
                EnemyLv = 5,
                EnemyW = new[] { new InGame_MapManager.EnemyWave { EnemyOb = new[] { Enemy(), Enemy() } }, new InGame_MapManager.EnemyWave { EnemyOb = new[] { Enemy() } } }
            }).ToArray();
            // The map hook runs after these defaults, so it can replace them or add components
            // such as SurvivalMode_.
            map?.Invoke(m);
        });
        // Game_Script is made after all other scene objects, with TESTMODE set in the same hook.
        Game_Script game = World.Make<Game_Script>(g => { g.TESTMODE = testMode; World.Panels(g); });
        // Two steps run before the scene is returned; J16 expects wave one's two enemies to be
        // live at that point.
        UnityHost.Step();
        UnityHost.Step();
        return game;
    }

    /// <summary>
    /// Returns the Enemy_Control_2 on the new instance; tests step once after spawning before they
    /// hit it.
    /// </summary>
    public static Enemy_Control_2 Spawn(GameObject prefab) { return ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<Enemy_Control_2>(); }

    /// <summary>
    /// Dead enemies still in the scene are left out, so the count drops as soon as one is killed.
    /// </summary>
    public static Enemy_Control_2[] Enemies() { return UnityHost.Live<Enemy_Control_2>().Where(e => e.state != Enemy_Control_2.STATE_MON.DEATH).ToArray(); }

    /// <summary>A player's bullet of <paramref name="type"/> spawned and hitting <paramref name="target"/>.</summary>
    public static void Shoot(Component target, int type = 0)
    {
        GameObject prefab = UnityHost.Prefab("Bullet");
        var b = prefab.AddComponent<Player_Bullet>();
        b.TYPE_THIS_ = type; b.Des_Time = 3; b.EF_HIT = UnityHost.Prefab("Hit"); b.EF_HIT_NOTDAM = UnityHost.Prefab("HitNoDam");
        var shot = (GameObject)UnityEngine.Object.Instantiate(prefab);
        shot.SendMessage("OnCollisionEnter", new Collision { gameObject = target.gameObject, contacts = new ContactPoint[1] });
    }

    public static Collider ColliderOf(Component c) { return c.GetComponent<Collider>(); }
}

public class BattleTests
{
    [Fact]
    public void J16_MissionToClear()
    {
        Game_Script game = Battle.Scene(mode: 0, stage: 1, difficulty: 1);
        // Authenticated before the clear; at the end exactly one score, key M1, is expected.
        PlayGameServices.authenticate();
        var wave1 = Battle.Enemies();
        Assert.Equal(2, wave1.Length);
        // LevelDesign gives level 5 and the prefab hp 10, yet on difficulty 1 the enemies are
        // expected at level 35 and hp 36.
        Assert.All(wave1, e => Assert.Equal(35, e.Lv));
        Assert.All(wave1, e => Assert.Equal(36, e.hp));
        Assert.Equal("WAVE 1/2", game.Label_Wave_.text);

        // A bullet (weapon 1: 36 damage) and a knock-back bomb (96) each kill one.
        PlayerPrefs.SetInt("QUALITY2", 0);
        Battle.Shoot(wave1[0]);
        Assert.Equal(Enemy_Control_2.STATE_MON.DEATH, wave1[0].state);
        Assert.Equal("36", UnityHost.Live<DamageText_Script>().Last().Label_DamageTextLabel.text);
        // A second shot at the dead enemy changes nothing: hp stays 0 rather than going to -36,
        // and KilledMonster shows the kill is not counted again.
        Battle.Shoot(wave1[0]);
        Assert.Equal(0, wave1[0].hp);
        var bomb = World.Make<OnTrigerDamage>(b => { b.Type_Bomb = 1; b.KnockPower = 300; b.Des_Time = 1; b.Col_Dam = b.gameObject.AddComponent<Collider>(); });
        bomb.Send("OnTriggerEnter", Battle.ColliderOf(wave1[1]));
        // The bomb's 96 damage is not clamped: 36 - 96 = -60.
        Assert.Equal(-60, wave1[1].hp);
        // A knock power of 300 lands as a force of -300 along the enemy's local z.
        Assert.Equal(new Vector3(0, 0, -300), wave1[1].GetComponent<Rigidbody>().relativeForce);
        Assert.Equal(2, InGame_MapManager.KilledMonster);
        // ClearNumber is refreshed on a later frame, so one step runs before it is read.
        UnityHost.Step();
        Assert.Equal("2/2", game.ClearNumber.text);

        // No new enemy by 1.9 s. By 2.1 s the second wave's single enemy is live and the message
        // reads "2 WAVE".
        UnityHost.Run(1.9f);
        Assert.Empty(Battle.Enemies());
        UnityHost.Run(0.2f);
        var wave2 = Battle.Enemies();
        Assert.Single(wave2);
        Assert.Equal("2 WAVE", World.Message());
        var rocket = World.Make<Bombdam_Rocket>();
        rocket.Send("OnTriggerEnter", Battle.ColliderOf(wave2[0]));
        // The rocket is expected to leave this enemy at exactly 0.
        Assert.Equal(0, wave2[0].hp);

        // GameState stays 0 until between 8.9 s and 9.1 s after the last kill, then turns to 10,
        // the clear state.
        UnityHost.Run(8.9f);
        Assert.Equal(0, Game_Script.GameState);
        UnityHost.Run(0.2f);
        Assert.Equal(10, Game_Script.GameState);
        // The clear panels change one step after the state does.
        UnityHost.Step();
        Assert.True(game.UI_CLEAR.activeSelf && !game.UI_GAME.activeSelf && game.NewScore_Ob.activeSelf && game.Btn_Next.activeSelf);
        // A second later the save, reloaded through DataManager, holds 51 gold, 51 experience and
        // stage 1 cleared on normal, with 3 kills, one for each enemy of the stage.
        UnityHost.Run(1f);
        Singleton<DataManager>.Instance.LoadData();
        var g = World.Game;
        Assert.Equal(new double[] { 51, 51, 1 }, new[] { g.gold, g.playerExp, g.Maxstageclear_normal });
        Assert.Equal(3, g.Infor_KillMonster);
        Assert.Equal("+51", game.Label_ResultItem[0].text);
        Assert.Equal(new[] { "M1" }, PlayGameServices.scores.Select(s => s.Key));
        // tonext writes STAGE 2 and loads the loading scene.
        game.Send("tonext");
        Assert.Equal(2, PlayerPrefs.GetInt("STAGE"));
        Assert.Equal("8_Loading_togame", Application.loadedLevelName);
    }

    [Fact]
    public void J17_HurtAndGameOver()
    {
        Game_Script game = Battle.Scene();
        // The starting values without save edits are 140 hp and 70 shield.
        Assert.Equal(new[] { 140, 70 }, new[] { Game_Script.Hp, Game_Script.Shield });
        var shot = (GameObject)UnityEngine.Object.Instantiate(Battle.Bim);
        // GetDamageInt sets the projectile's damage to 50 before it touches the player. The shield
        // takes all of it (70 - 50 = 20) and hp is unchanged.
        shot.SendMessage("GetDamageInt", 50);
        shot.SendMessage("OnTriggerEnter", Battle.PlayerBody);
        Assert.Equal(new[] { 140, 20 }, new[] { Game_Script.Hp, Game_Script.Shield });
        UnityHost.Step();
        Assert.Equal("140/140", game.HP_LABEL.text);
        Assert.Equal("20/70", game.Shield_LABEL.text);
        // The instance, named Bim(Clone), is expected to be gone after the hit.
        Assert.Null(GameObject.Find("Bim(Clone)"));

        var lava = World.Make<GroundDie>(d => d.Damage_Int = 50);
        lava.Send("OnTriggerEnter", Battle.PlayerBody);
        // 50 damage against a shield of 20: the shield takes 20 and hp the other 30, so 140 - 30 =
        // 110.
        Assert.Equal(new[] { 110, 0 }, new[] { Game_Script.Hp, Game_Script.Shield });
        // Gold is set before the fatal hit and is expected to be saved as 30 after game over.
        Game_Script.GetGold = 30;
        lava.Damage_Int = 500;
        lava.Send("OnTriggerEnter", Battle.PlayerBody);
        // 500 damage leaves hp at 0, not below, and sets GameState 9, the game-over state.
        Assert.Equal(0, Game_Script.Hp);
        Assert.Equal(9, Game_Script.GameState);
        // Within half a second the game-over panels show and the BGM is muted.
        UnityHost.Run(0.5f);
        Assert.True(game.UI_OVER.activeSelf && game.UI_ITEM.activeSelf && !game.UI_GAME.activeSelf);
        Assert.Equal("MISSION FAILED", game.Label_Result_Text.text);
        Assert.Equal("STAGE 1", game.Stage_END_Label.text);
        Assert.True(BGM_GAME.instance.GetComponent<AudioSource>().mute);
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(30, World.Game.gold);

        game.Send("torestart");
        Assert.Equal("8_Loading_togame", Application.loadedLevelName);
        game.Send("toexit");
        Assert.Equal("9_Loading_tolobby", Application.loadedLevelName);
        // From the paused state 1, toexit_inpause is expected to switch to 9.
        Game_Script.GameState = 1;
        game.Send("toexit_inpause");
        Assert.Equal(9, Game_Script.GameState);
    }

    [Fact]
    public void J18_PickUps()
    {
        Game_Script game = Battle.Scene();
        Collider eat = Battle.Body("ItemEatBox"), magnet = Battle.Body("Mag");
        // The magnet target: a pulled box moves toward this x of 10.
        GameObject.Find("PlayerPos").transform.position = new Vector3(10, 0, 0);
        // Each drop starts with a timer of 0.5.
        Item_Box Drop(Item_Box.Type_Items type, int num) =>
            World.Make<Item_Box>(b => { b.TypeThis = type; b.ItemNum = num; b.timer = 0.5f; });

        // Touched right after it is made, the box is neither eaten (gold stays 0) nor pulled (x
        // stays 0).
        var early = Drop(Item_Box.Type_Items.GOLD, 5);
        early.Send("OnTriggerEnter", eat);
        early.Send("OnTriggerEnter", magnet);
        UnityHost.Step();
        Assert.Equal(0, Game_Script.GetGold);
        Assert.Equal(0f, early.transform.position.x);

        var boxes = new[] { Drop(Item_Box.Type_Items.GOLD, 5), Drop(Item_Box.Type_Items.GEM, 2), Drop(Item_Box.Type_Items.BLOCK, 1),
            Drop(Item_Box.Type_Items.BOX, 0), Drop(Item_Box.Type_Items.SOUL, 7), Drop(Item_Box.Type_Items.BULLET, 0),
            Drop(Item_Box.Type_Items.MEDIKIT, 0), Drop(Item_Box.Type_Items.KEY, 0) };
        // After 1.1 s the timers have run out and the same triggers take effect.
        UnityHost.Run(1.1f);
        early.Send("OnTriggerEnter", magnet);
        UnityHost.Step();
        // One step after the magnet touch, x is 5, half the way from 0 to PlayerPos at 10.
        Assert.Equal(5f, early.transform.position.x);
        // Hp is lowered so the medikit's heal shows: it is expected back at 140, the full value.
        Game_Script.Hp = 10;
        foreach (var b in boxes) b.Send("OnTriggerEnter", eat);
        Assert.Equal(5, Game_Script.GetGold);
        // For BLOCK, BOX and SOUL, ItemNum picks the slot (getmat[1], getbox[0], getskinmat[7])
        // and that slot gains one; GEM adds its ItemNum of 2.
        Assert.Equal(new[] { 2, 1, 1, 1, 1 }, new[] { game.getgem, game.getmat[1], game.getbox[0], game.getskinmat[7], game.getkey });
        Assert.Equal(97, game.CLIP_MAX[0]);
        Assert.Equal(140, Game_Script.Hp);
        // Eaten boxes are destroyed a step later, and a destroyed object compares equal to null.
        UnityHost.Step();
        Assert.All(boxes, b => Assert.True(b == null));
        // The clips follow the box order above: fx3 for gold, gem, block, box, soul and key, fx2
        // for the bullet and fx5 for the medikit.
        Assert.Equal(new[] { 3, 3, 3, 3, 3, 2, 5, 3 }, EffectManager_Ingame.instance.GetComponent<AudioSource>().oneShots.Select(c => int.Parse(c.name.Substring(2))));

        var material = World.Make<Item_Material>(m => m.ITEMNUM = 4);
        material.Send("OnTriggerEnter", Battle.PlayerBody);
        // Item_Material writes straight into the save's material array at ITEMNUM.
        Assert.Equal(1, World.Game.material[4]);
        UnityHost.Step();
        Assert.True(material == null);
    }

    [Fact]
    public void J19_PauseAndOptions()
    {
        Game_Script game = Battle.Scene();
        // The banner is hidden beforehand so that showing it on pause can be seen.
        AdMobAndroid.bannerHidden = true;
        // After Escape and one step the game is paused, with state 1 and time scale 0, and the
        // banner is shown.
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal(1, Game_Script.GameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(AdMobAndroid.bannerHidden);
        // The pause panel shows one step after the state changes.
        UnityHost.Step();
        Assert.True(game.UI_PAUSE.activeSelf && !game.ControllOb.activeSelf);
        game.Send("toresume");
        Assert.Equal(0, Game_Script.GameState);
        Assert.Equal(1f, Time.timeScale);
        // Losing focus also pauses, and Escape while paused resumes.
        game.Send("OnApplicationPause", true);
        Assert.Equal(1, Game_Script.GameState);
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal(0, Game_Script.GameState);

        // Graphic option 2 is chosen. Damage text is switched on and BGM, effect sound and blood
        // off, each by a single toggle from its starting value.
        game.Send("tographic", 2);
        game.Send("todamagetext");
        game.Send("tobgm");
        game.Send("toeffect");
        game.Send("toblood");
        Assert.Equal("BB_UI_Button_Green2", game.Sprite_Pause_Graphic[2].spriteName);
        Assert.Equal("BB_UI_Button_Gray", game.Sprite_Pause_Graphic[1].spriteName);
        Assert.Equal("OnOffSwitch_On", game.Sprite_Pause_DamageText.spriteName);
        Assert.All(new[] { game.Sprite_Pause_BGM, game.Sprite_Pause_EFFECTSOUND, game.Sprite_Pause_Blood }, s => Assert.Equal("OnOffSwitch_Off", s.spriteName));
        Assert.True(BGM_GAME.instance.GetComponent<AudioSource>().mute);
        // A second toggle unmutes BGM again.
        game.Send("tobgm");
        Assert.False(BGM_GAME.instance.GetComponent<AudioSource>().mute);
        Assert.Equal("OnOffSwitch_On", game.Sprite_Pause_BGM.spriteName);

        // Sensity 0.5 is expected to give aim speeds of 30 horizontal and 15 vertical once
        // Game_Sensity has run a step.
        PlayerPrefs.SetFloat("Sensity", 0.5f);
        World.Make<Game_Sensity>(s => s.SensityBar = World.Make<UIScrollBar>());
        UnityHost.Step();
        Assert.Equal(new[] { 30f, 15f }, new[] { DemoFppCharaCS.instance.horzAimSpeed, DemoFppCharaCS.instance.vertAimSpeed });

        // Once cleared, Escape does not pause.
        InGame_MapManager.instance.GameClear = true;
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal(0, Game_Script.GameState);
    }

    [Fact]
    public void J20_WeaponsAndHud()
    {
        Game_Script game = Battle.Scene(save: g =>
        {
            // Slot one gets weapon 3, slot two gets weapon 3 at level 5, upgrade 13 goes to level
            // 3, and skin 4 is selected at level 3.
            g.WeaponInven_1[0].WeaponNum = 3;
            g.WeaponInven_2[0] = new WeaponInvenData_ { WeaponNum = 3, Lv = 5 };
            g.UpgradeLv[13] = 3;
            g.SelectedSkin[0] = 4;
            g.SkinLv_1[4] = 3;
        });
        // With these edits the damages are expected at 83 and 154, the slot-two clip at 36 and the
        // bomb at 96. Hp and shield rise from 140 and 70 to 170 and 85.
        Assert.Equal(new[] { 83, 154, 36, 96 }, new[] { game.DAMAGE[0], game.DAMAGE[1], game.CLIP_MAX[1], (int)Game_Script.Bomb_Damage });
        Assert.Equal(new[] { 170, 85 }, new[] { Game_Script.Hp, Game_Script.Shield });
        Assert.Equal(6.3f, Game_Script.Move_Speed, 3);
        Assert.Equal("G_0_3", game.Sprite_Weapon[0].spriteName);
        Assert.True(game.BTN_SCOPE.activeSelf);
        Assert.Equal("CH16", game.Sprite_Aim.spriteName);
        DemoFppCharaCS player = DemoFppCharaCS.instance;
        Assert.Equal(new[] { 20f, 4f, 4.75f }, new[] { player.zoomFovMin, player.Skill1_ColdDown, player.Skill3_ColdDown });
        Assert.Equal(83, GunCS.instance.Damage);
        // The third-person camera is on and the first-person one off.
        Assert.True(game.Cam3rd.enabled && !game.Cam1rd.enabled);
        UnityHost.Step();
        // HUD labels are written on the next step.
        Assert.Equal(new[] { "170/170", "30/90", "12/36", "INFINITE", "0" },
            new[] { game.HP_LABEL.text, game.Label_Bullet[0].text, game.Label_Bullet[1].text, game.Label_Bullet[2].text, game.Label_S2.text });
        Assert.Equal(1f, game.HP_BAR.value);

        // ChangeGun 1 switches to slot two: GunCS takes its damage of 154, the scope button hides,
        // and the aim and button sprites change.
        game.Send("ChangeGun", 1);
        Assert.Equal(1, game.State_Weapon);
        Assert.Equal(154, GunCS.instance.Damage);
        Assert.False(game.BTN_SCOPE.activeSelf);
        Assert.Equal("CH9", game.Sprite_Aim.spriteName);
        Assert.Equal("ButtonPressed_Green", game.Sprite_UWB[1].spriteName);
        Assert.Equal("ButtonDefault", game.Sprite_UWB[0].spriteName);
        // Picking the current slot again, and any change while IsReload is set, are both ignored:
        // the slot stays 1 and only the first change fired a Change trigger.
        game.Send("ChangeGun", 1);
        player.IsReload = true;
        game.Send("ChangeGun", 2);
        Assert.Equal(1, game.State_Weapon);
        Assert.Equal(new[] { "Change" }, player.PLAYERANI.triggers);

        // With TESTMODE and no save edits, the expected values are damage 100, hp 100, GUNNUM_[1]
        // of 4 and bomb 300.
        game = Battle.Scene(testMode: true);
        Assert.Equal(new[] { 100, 100, 4, 300 }, new[] { game.DAMAGE[0], Game_Script.Hp, game.GUNNUM_[1], (int)Game_Script.Bomb_Damage });
    }

    [Fact]
    public void J21_OtherModes()
    {
        // Survival: spawns every interval up to the cap; a kill frees a slot; game over posts kills.
        Game_Script game = Battle.Scene(mode: 1, etc: 2, map: m =>
        {
            var over = m.gameObject.AddComponent<SurvivalMode_>();
            over.EnemyObject = new[] { Battle.Enemy(hp: 10) }; over.interval = 2; over.maxmonster = 3;
        });
        PlayGameServices.authenticate();
        // With interval 2 and a cap of 3, three enemies are live after 7 s, and there is still no
        // fourth 2 s later.
        UnityHost.Run(7f);
        Assert.Equal(3, Battle.Enemies().Length);
        UnityHost.Run(2f);
        Assert.Equal(3, InGame_MapManager.instance.NowMonsterNumber);
        // The hit matches the enemy's full 10 hp. The kill frees a slot, and the next interval
        // fills it again.
        Battle.Enemies()[0].Send("OnHit_Bomb", 10);
        Assert.Equal(2, InGame_MapManager.instance.NowMonsterNumber);
        UnityHost.Run(2.1f);
        Assert.Equal(3, Battle.Enemies().Length);
        // Forced game over: the result reads GAME OVER with one kill, and one score is posted, key
        // S2.
        Game_Script.GameState = 9;
        UnityHost.Step();
        Assert.Equal(new[] { "GAME OVER", "1" }, new[] { game.Label_Result_Text.text, game.Label_Result_Killmon.text });
        Assert.Equal(new[] { "S2" }, PlayGameServices.scores.Select(s => s.Key));

        // Explore posts to boards 9..11; boss raid has no restart or next; a minion's death does not
        // clear the raid, the boss's death does, and the clear posts its time and saves the rewards once.
        game = Battle.Scene(mode: 2, etc: 1);
        PlayGameServices.authenticate();
        // Explore with etc 1 posts a single score, key E1.
        Game_Script.GameState = 9;
        UnityHost.Step();
        Assert.Equal("E1", PlayGameServices.scores.Single().Key);
        game = Battle.Scene(mode: 3);
        PlayGameServices.authenticate();
        // Boss raid hides every restart button and Next.
        Assert.True(game.UI_BTN_RESTART.All(b => !b.activeSelf) && !game.Btn_Next.activeSelf);
        var phases = new[] { new Enemy_Control_2.PhaseAbilty(), new Enemy_Control_2.PhaseAbilty() };
        var raidBoss = Battle.Spawn(Battle.Enemy(100, set: e => { e.Type_Monster = 1; e.Phase_Ability = phases; }));
        var minion = Battle.Spawn(Battle.Enemy());
        UnityHost.Step();
        // The minion dies first, yet ten seconds later the game is still running (state 0).
        minion.Send("OnHit_Bomb", 10);
        UnityHost.Run(10f);
        Assert.Equal(0, Game_Script.GameState);
        while (raidBoss.hp > 0) raidBoss.Send("OnHit_Bomb", 40);
        // Once the boss is dead, the clear panel is up within 9.1 s. The save then holds 20 gold,
        // 10 for each of the two kills, and a kill count of 2, and one score, B0, with value 19 is
        // posted.
        UnityHost.Run(9.1f);
        Assert.True(game.UI_CLEAR.activeSelf);
        UnityHost.Run(1f);
        Singleton<DataManager>.Instance.LoadData();
        Assert.Equal(new double[] { 20, 2 }, new double[] { World.Game.gold, World.Game.Infor_KillMonster });
        Assert.Equal(new[] { "B0" }, PlayGameServices.scores.Select(s => s.Key));
        Assert.Equal(19, PlayGameServices.scores[0].Value);
        // Restart in boss raid goes to its own loading scene.
        game.Send("torestart");
        Assert.Equal("15_Loading_togame_bossraid", Application.loadedLevelName);

        // A boss changes phase from Phase_Ability as its hp falls; a seeing enemy fires its projectile.
        Battle.Scene();
        var p1 = new Enemy_Control_2.PhaseAbilty { p_speed = 4, p_bim = UnityHost.Prefab("Bim1") };
        var p2 = new Enemy_Control_2.PhaseAbilty { p_speed = 8, p_bim = UnityHost.Prefab("Bim2") };
        var boss = Battle.Spawn(Battle.Enemy(100, set: e => { e.Type_Monster = 1; e.Phase_Ability = new[] { p1, p2 }; }));
        UnityHost.Step();
        // Hp runs 100, then 60, 50, 25 and 20. The phase is 0 at 60, 1 at 50 and 25, and 2 at 20,
        // where p2's speed of 8 and its projectile take over.
        foreach (var (hit, phase) in new[] { (40, 0), (10, 1), (25, 1), (5, 2) })
        {
            boss.Send("OnHit_Bomb", hit);
            Assert.Equal((Enemy_Control_2.STATE_PHASE)phase, boss.phase);
        }
        Assert.Equal(new object[] { 8f, p2.p_bim, 20 }, new object[] { boss.GetComponent<NavMeshAgent>().speed, boss.bim, boss.hp });
        // One hit from above the middle band to below it still reaches P2 on the next hit.
        var jumper = Battle.Spawn(Battle.Enemy(100, set: e => { e.Type_Monster = 1; e.Phase_Ability = new[] { p1, p2 }; }));
        UnityHost.Step();
        jumper.Send("OnHit_Bomb", 75);
        jumper.Send("OnHit_Bomb", 5);
        Assert.Equal(Enemy_Control_2.STATE_PHASE.P2, jumper.phase);
        // Sight 100 sets both activedist and attackdist; within 2 s the enemy fires a Bim_Script
        // carrying its Damage of 25.
        var shooter = Battle.Spawn(Battle.Enemy(100, sight: 100));
        UnityHost.Run(2f);
        Assert.Contains("Attack_E", shooter.playerani.triggers);
        Assert.Equal(25, UnityHost.Live<Bim_Script>().First().damage);

        // The survival spawner's first tier draws from MonsterOb 0..2, the next from 2..4.
        var spawner = World.Make<SurvivalMode>(m =>
        {
            m.MonsterOb = Enumerable.Range(0, 20).Select(i => UnityHost.Prefab("Mon" + i)).ToArray();
            m.Mon_Pos = new[] { World.Ob() }; m.Interval = 1; m.MaxMonsterNumber = 100;
        });
        // With Interval 1, eight monsters are spawned by 8.05 s, all from MonsterOb 0 to 2, and a
        // ninth arrives a second later.
        UnityHost.Run(8.05f);
        Assert.Equal(8, SurvivalMode.NowMonsterNumber);
        Assert.All(Enumerable.Range(3, 17), i => Assert.Null(GameObject.Find("Mon" + i + "(Clone)")));
        UnityHost.Run(1f);
        Assert.Equal(9, SurvivalMode.NowMonsterNumber);

        // The older enemy: hit, knock-back, death with gold, and the survival count.
        GameObject old = UnityHost.Prefab("Old");
        old.tag = "Enemy";
        old.AddComponent<NavMeshAgent>(); old.AddComponent<Rigidbody>(); old.AddComponent<AudioSource>();
        var oc = old.AddComponent<Enemy_Control>();
        oc.hp = 50; oc.GetGold = 7; oc.playerani = old.AddComponent<Animator>(); oc.HpBar_Par = World.Ob(); oc.HpBar = World.Ob();
        oc.Text_Pos = World.Ob(); oc.rgbob = new GameObject[0]; oc.col = new Collider[0];
        var enemy = ((GameObject)UnityEngine.Object.Instantiate(old)).GetComponent<Enemy_Control>();
        UnityHost.Step();
        // GameMode is set to 1 and gold zeroed before the hits. The death below takes
        // NowMonsterNumber from the spawner's 9 down to 8.
        Game_Script.GameMode = 1;
        Game_Script.GetGold = 0;
        // The knock-back deals 20 damage (50 - 20 = 30) and turns the body non-kinematic with a
        // force of -300 on local z; by 0.4 s it is kinematic again.
        enemy.Send("OnHit_Bomb_Knock", new[] { 20, 300 });
        Assert.Equal(30, enemy.hp);
        Assert.False(enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(-300f, enemy.GetComponent<Rigidbody>().relativeForce.z);
        UnityHost.Run(0.4f);
        Assert.True(enemy.GetComponent<Rigidbody>().isKinematic);
        // 30 more damage kills it at exactly 0, paying 7 gold and freeing one survival slot; a
        // further hit keeps hp at 0.
        enemy.Send("OnHit_Bomb", 30);
        Assert.Equal(Enemy_Control.STATE_MON.DEATH, enemy.state);
        Assert.Equal(new[] { 7, 8 }, new[] { Game_Script.GetGold, SurvivalMode.NowMonsterNumber });
        enemy.Send("OnHit_Bomb", 30);
        Assert.Equal(0, enemy.hp);
        // A knock-back kill pays the gold and frees the survival slot too.
        var knocked = ((GameObject)UnityEngine.Object.Instantiate(old)).GetComponent<Enemy_Control>();
        UnityHost.Step();
        // A 50-damage knock-back kills at once: gold goes to 7 + 7 = 14 and the count to 8 - 1 =
        // 7.
        knocked.Send("OnHit_Bomb_Knock", new[] { 50, 300 });
        Assert.Equal(new[] { 14, 7 }, new[] { Game_Script.GetGold, SurvivalMode.NowMonsterNumber });
    }
}
