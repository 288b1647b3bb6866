/*
 * Exercises the ad, offerwall, analytics, live-ops, audio and small in-world helper scripts
 * against fake plugins. The fakes record each call as a string in lists such as Tapjoy.calls and
 * Iga.calls, so the tests assert on call order. Most tests start from Scene, which resets and
 * boots the world with its managers, and some reload data from storage to confirm rewards were
 * saved. The in-world test builds a battle scene and checks physics forces, timed destruction,
 * shader values and message forwarding.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Iga = IgaworksUnityAOS.IgaworksUnityPluginAOS;

public class ServicesTests
{
    /// <summary>
    /// Shared setup: a reset, booted world with its managers running.
    /// </summary>
    static void Scene()
    {
        World.Reset();
        World.Boot();
        World.Managers();
    }

    [Fact]
    public void J28_FreeRewards()
    {
        Scene();
        var ads = World.Make<UnityAds_Cymelix_game>(u => { u.Persent = 99; u.GiveGold = 300; u.FREEGOLDOB = World.Ob(); });
        var none = World.Make<UnityAds_Cymelix_game>(u => { u.Persent = -1; u.FREEGOLDOB = World.Ob(); });
        UnityHost.Step();
        // Persent 99 shows the free gold button, while -1 keeps it hidden.
        Assert.True(ads.FREEGOLDOB.activeSelf && !none.FREEGOLDOB.activeSelf);
        ads.Send("ViewViedeo");
        Assert.False(ads.FREEGOLDOB.activeSelf);
        Assert.Equal("GET 300GOLD", World.Message());

        var tapjoy = World.Make<Tapjoy_Script>(t => { t.SdkName = "sdk"; t.PlacementName = "free"; });
        tapjoy.Send("ShowTapjoy");
        UnityHost.Run(0.3f);
        tapjoy.Send("ShowTapjoy");
        // A zero amount records no spend call, so only spendCurrency 30 appears.
        tapjoy.Send("GetGold", 0);
        tapjoy.Send("GetGold", 30);
        Assert.Equal(new[] { "init", "requestPlacement free", "showPlacementContent free", "spendCurrency 30" }, Tapjoy.calls);
        Assert.Equal("retention TAPJOY", Iga.calls.Last());

        Tapjoy.Reset();
        var main = World.Make<Adpopcon_Main>(a => a.PlacementName = "wall");
        // After 0.6 s the offerwall main script has set the user id and requested its placement.
        UnityHost.Run(0.6f);
        Assert.Contains("setUserId a1b2c3Player", Iga.calls);
        Assert.Equal(new[] { "init", "requestPlacement wall" }, Tapjoy.calls);
        var wall = World.Make<Adpopcon_Script>(s => s.TestMode = true);
        World.Make<Adpopcon_Listener>(l => l.SENDGETGOLDOB = wall.gameObject);
        // The same reward key is sent twice. Each report is acknowledged with didGiveRewardItem,
        // as the list below shows.
        Iga.OnGetRewardInfo("c1", "camp", "40", "cv", "key1");
        Iga.OnGetRewardInfo("c1", "camp", "40", "cv", "key1");
        Iga.OnGetRewardInfo("c2", "camp", "5", "cv", "key2");
        Iga.OnClosedOfferwallPage();
        UnityHost.ClickButton("AD");
        UnityHost.Step();
        Assert.Equal(new[] { "didGiveRewardItem key1", "didGiveRewardItem key1", "didGiveRewardItem key2", "getClientPendingRewardItems", "openOfferwall" },
            Iga.calls.Where(c => c.StartsWith("did") || c.StartsWith("get") || c.StartsWith("open")));
        Singleton<DataManager>.Instance.LoadData();
        // Gold 300 comes from the earlier video reward, and gem 75 from the offerwall rewards.
        Assert.Equal(300, World.Game.gold);
        Assert.Equal(75, World.Game.gem);
        Assert.Equal("retention ADPOPCON", Iga.calls.Where(c => c.StartsWith("retention")).Last());

        // The reward log keeps ten lines across a restart, and the reward scene shows them.
        for (int i = 1; i <= 12; i++) RewardManager.instance.GetData("r" + i);
        UnityHost.Reset("4_Shop", keepPrefs: true);
        var log = World.Make<RewardManager>(r => r.ShowText = true);
        var scene = World.Make<RewardScene>(r => { r.BackScene = "3_Lobby"; r.Label_Reard = Enumerable.Range(0, 10).Select(i => World.Label()).ToArray(); });
        UnityHost.Step();
        Assert.EndsWith("r12", scene.Label_Reard[0].text);
        Assert.EndsWith("r3", scene.Label_Reard[9].text);
        Assert.Equal(10, UnityHost.Labels.Count);
        scene.Send("Toback");
        // Toback turns ShowText off on the log, and then Escape loads BackScene.
        Assert.False(log.ShowText);
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.Equal("3_Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void J29_BannerAndInterstitial()
    {
        Scene();
        World.Make<Admob_Main>();
        World.Make<FullAD>(f => f.PersentAds = 100);
        UnityHost.Step();
        UnityHost.Step();
        Assert.True(AdMobAndroid.bannerCreated);
        // The first FullAD with a 100% chance shows no interstitial.
        Assert.Equal(0, AdMobAndroid.interstitialsShown);
        World.Make<Hide_Banner>();
        UnityHost.Step();
        Assert.True(AdMobAndroid.bannerHidden);
        World.Make<Out_Banner>();
        World.Make<FullAD>(f => f.PersentAds = 100);
        UnityHost.Step();
        UnityHost.Step();
        Assert.False(AdMobAndroid.bannerHidden);
        // After Out_Banner the banner is shown again, and a second FullAD does show an
        // interstitial.
        Assert.Equal(1, AdMobAndroid.interstitialsShown);

        // "ad" 1: no banner and no interstitial.
        Scene();
        PlayerPrefs.SetInt("ad", 1);
        PlayerPrefs.SetInt("FIRSTADMOB", 1);
        World.Make<Admob_Main>();
        World.Make<Out_Banner>();
        World.Make<FullAD>(f => f.PersentAds = 100);
        UnityHost.Run(0.5f);
        Assert.False(AdMobAndroid.bannerCreated);
        Assert.Equal(0, AdMobAndroid.interstitialsShown);
    }

    [Fact]
    public void J30_TrackingAndLiveOps()
    {
        Scene();
        var tracking = TrackingManager.instance;
        // Thirteen codes, 0 to 12, produce twelve events, so one code records nothing. Purchases
        // are sent as buy events and the rest as retention events.
        for (int code = 0; code <= 12; code++) tracking.Tracking_(code);
        Assert.Equal(new[] { "buy 200GEM_2000", "buy 550GEM_5000", "buy 1200GEM_10000", "buy 6500GEM_50000", "buy STARTER_5000",
            "retention CHANGE_500G", "retention CHANGE_2500G", "retention CHANGE_25000G", "retention CHANGE_125000G",
            "retention UNITYADS", "retention TAPJOY", "retention ADPOPCON" }, Iga.calls);
        Iga.calls.Clear();
        // In TestMode no analytics call is made.
        tracking.TestMode = true;
        tracking.Tracking_(0);
        Assert.Empty(Iga.calls);

        World.Make<Main_Popup>(p => p.SpaceKey = "main");
        UnityHost.Run(1.9f);
        // By 1.9 s only the popup resource request has been made, and the popup shows by 2.1 s.
        Assert.Equal(new[] { "LiveOps.requestPopupResource" }, Iga.calls);
        UnityHost.Run(0.2f);
        Assert.Equal("LiveOps.showPopUp main", Iga.calls.Last());
        var bg = World.Make<BackGroundManager>();
        bg.Send("OnApplicationPause", true);
        bg.Send("OnApplicationPause", false);
        // A pause ends the session, and resuming starts a new one and resumes live ops.
        Assert.Equal(new[] { "endSession", "startSession", "LiveOps.resume" }, Iga.calls.Skip(2));
        PlayerPrefs.SetInt("UNITYADS", 3);
        PlayerPrefs.SetInt("FIRSTCAM", 1);
        World.Make<Main_DataReset>();
        World.Make<Main_DontDes>();
        UnityHost.Step();
        Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("UNITYADS"), PlayerPrefs.GetInt("FIRSTCAM") });
        Application.LoadLevel("3_Lobby");
        UnityHost.Step();
        // Main_DontDes survives the scene change while Main_DataReset is destroyed with its scene.
        Assert.Single(UnityHost.Live<Main_DontDes>());
        Assert.Empty(UnityHost.Live<Main_DataReset>());
    }

    [Fact]
    public void J31_SoundAndMessages()
    {
        Scene();
        AudioSource music = BGM_MANAGER.instance.thisaudio;
        // The menu music starts once during boot.
        Assert.Equal(1, music.playCount);
        Assert.False(music.mute);
        World.Make<BGM_SET>(b => b.STATE_BGM_ = BGM_SET.State_BGM.TOGAME);
        UnityHost.Step();
        // The in-game state mutes the menu music, and the lobby state unmutes it.
        Assert.True(music.mute);
        World.Make<BGM_SET>(b => b.STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY);
        UnityHost.Step();
        Assert.False(music.mute);

        var clips = Enumerable.Range(0, 4).Select(i => new AudioClip { name = "g" + i }).ToArray();
        var game = World.Make<BGM_GAME>(b => { b.gameObject.AddComponent<AudioSource>(); b.ClipAudio = clips; });
        var fx = World.Make<EffectManager_Ingame>(e => { e.gameObject.AddComponent<AudioSource>(); e.AudioSound_ = clips; });
        var gun = World.Make<GunSfx_InGame>(g => { g.gameObject.AddComponent<AudioSource>(); g.GunFire_1_SFX = clips; g.GunFire_2_SFX = clips.Reverse().ToArray(); g.GunFire_3_SFX = clips; g.GunFire_4_SFX = clips; });
        UnityHost.Step();
        AudioSource gameMusic = game.GetComponent<AudioSource>();
        Assert.Contains(gameMusic.clip, clips);
        // The game music picks one of its clips and plays it once.
        Assert.Equal(1, gameMusic.playCount);
        game.OFFBGM();
        Assert.True(gameMusic.mute);
        EffectManager.instance.AudioPlay(2);
        fx.AudioPlay(1);
        gun.AudioPlay_Gunfire(1, 0);
        gun.AudioPlay_Gunfire(4, 0);
        // Only EffectManager records sound ids, so World.Sounds holds just 2.
        Assert.Equal(new[] { 2 }, World.Sounds());
        Assert.Equal(new[] { "g1" }, fx.GetComponent<AudioSource>().oneShots.Select(c => c.name));
        // Gun type 1 uses GunFire_2_SFX, the reversed list, whose index 0 is g3. Gun type 4 plays
        // nothing, so only one shot is heard.
        Assert.Equal(new[] { "g3" }, gun.ThisAudio.oneShots.Select(c => c.name));

        // EFFECT_ 1: nothing plays and the effect source starts muted.
        PlayerPrefs.SetInt("EFFECT_", 1);
        EffectManager.instance.AudioPlay(3);
        fx.AudioPlay(2);
        gun.AudioPlay_Gunfire(0, 1);
        // With effects off, none of the three calls adds a sound or a shot.
        Assert.Single(World.Sounds());
        Assert.Single(gun.ThisAudio.oneShots);
        var effect = World.Make<EFFECT_GAME>(e => e.gameObject.AddComponent<AudioSource>());
        Assert.True(effect.GetComponent<AudioSource>().mute);

        // A message shows for 1.5 s; another within that time is dropped.
        EffectManager.instance.SystemMessage("first", 1);
        EffectManager.instance.SystemMessage("second", 2);
        Assert.Equal("first", World.Message());
        Assert.Null(GameObject.Find("Msg2(Clone)"));
        UnityHost.Run(1.6f);
        // After 1.6 s the first message has gone, so a new one is accepted.
        Assert.Null(World.Message());
        EffectManager.instance.SystemMessage("third", 2);
        Assert.Equal("third", World.Message());
    }

    /// <summary>
    /// Counts the teleport messages sent to it by Player_Send_Function.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public int teleports;
        void totrans_teleport() { teleports++; }
    }

    [Fact]
    public void J32_InWorldHelpers()
    {
        Game_Script game = Battle.Scene();
        // HITPOS sits at z -10, straight behind the origin.
        GameObject.Find("HITPOS").transform.position = new Vector3(0, 0, -10);
        var bim = World.Make<Bim_Script>(b => { b.speed = 100; b.lifetime = 2; b.EF_HIT = UnityHost.Prefab("Spark"); b.gameObject.AddComponent<Rigidbody>(); });
        UnityHost.Step();
        // The beam is pushed at its speed of 100 toward HITPOS, along negative z.
        Assert.Equal(-100f, bim.GetComponent<Rigidbody>().force.z, 3);
        bim.Send("OnTriggerEnter", Battle.Body("Building"));
        UnityHost.Step();
        // Hitting a Building body destroys the beam and spawns its hit effect.
        Assert.True(bim == null);
        Assert.NotNull(GameObject.Find("Spark(Clone)"));

        var bomb = World.Make<Bomb_Script>(b => { b.speed = 10; b.Des_Time = 1; b.ef_explore = UnityHost.Prefab("Boom"); b.gameObject.AddComponent<Rigidbody>(); });
        var shell = World.Make<Bullet_Clip>(b => b.Rig = b.gameObject.AddComponent<Rigidbody>());
        var timed = World.Make<Des_Sec>(d => d.TimeDes = 0.5f);
        UnityHost.Step();
        Assert.Equal(10f, bomb.GetComponent<Rigidbody>().force.z, 3);
        // The shell gets a random push between 45 and 79 on x, with the same value on y.
        Assert.InRange(shell.Rig.force.x, 45f, 79f);
        Assert.Equal(shell.Rig.force.x, shell.Rig.force.y);
        UnityHost.Run(0.6f);
        // Des_Sec removes its object once its 0.5 s TimeDes has passed.
        Assert.True(timed == null);
        UnityHost.Run(0.5f);
        // The bomb explodes after its Des_Time of 1 s and is destroyed a little later.
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
        UnityHost.Run(0.3f);
        Assert.True(bomb == null);

        var cam = World.Make<Camera>(c => c.tag = "MainCamera");
        cam.transform.rotation = Quaternion.LookRotation(new Vector3(1, -1, 0));
        var board = World.Make<Billboard>();
        var dissolve = World.Make<DissolveOnSceneLoad>(d => d.gameObject.AddComponent<Renderer>());
        var pattern = World.Make<DissolveRandomPattern>(d => d.gameObject.AddComponent<Renderer>());
        UnityHost.Step();
        Assert.Equal(1f, board.transform.forward.x, 3);
        // The camera looks along (1,-1,0). The billboard faces (1,0,0), its horizontal part.
        Assert.Equal(0f, board.transform.forward.y, 3);
        Assert.InRange(pattern.GetComponent<Renderer>().material.offsets["_DissolveTex"].x, 1f, 10f);
        UnityHost.Run(20f, 1f);
        float power = dissolve.GetComponent<Renderer>().material.GetFloat("_DissolvePower");
        // After 20 s the dissolve power has settled between -0.6 and -0.5, and five more seconds
        // leave it unchanged.
        Assert.InRange(power, -0.6f, -0.5f);
        UnityHost.Run(5f, 1f);
        Assert.Equal(power, dissolve.GetComponent<Renderer>().material.GetFloat("_DissolvePower"));

        var move = World.Make<UI_MOVE>(u => { u.gameObject.AddComponent<Animation>(); u.Animation_Move = new AnimationClip { name = "slide" }; });
        // UI_MOVE plays its clip at normal speed as soon as it is created.
        Assert.Equal(new[] { "slide" }, move.GetComponent<Animation>().played);
        Assert.Equal(1f, move.GetComponent<Animation>()["slide"].speed);
        PlayerPrefs.SetInt("SelectedGun", 2);
        var guns = World.Make<Gun_Active>(g => g.GunOb = Enumerable.Range(0, 3).Select(i => World.Ob()).ToArray());
        var skin = World.Make<Skin_Set>(s => s.SkinOb = Enumerable.Range(0, 3).Select(i => World.Ob()).ToArray());
        UnityHost.Step();
        skin.SetGun(1);
        // Gun_Active shows the gun from SelectedGun (index 2), while SetGun(1) shows skin 1.
        Assert.Equal(new[] { false, false, true }, guns.GunOb.Select(g => g.activeSelf));
        Assert.Equal(new[] { false, true, false }, skin.SkinOb.Select(g => g.activeSelf));

        var label = World.Make<Label_Message>(l => l.Label_This = World.Label());
        label.SetLabelMessage(null);
        // A null message gives an empty label.
        Assert.Equal("", label.Label_This.text);
        var mesh = World.Make<Text_Damage>(t => t.ThisText = t.gameObject.AddComponent<TextMesh>());
        mesh.Send("SetUI", 42);
        Assert.Equal("42", mesh.ThisText.text);

        // Make_BubbleBox puts the text on the NGUI bubble under POS_EFCAM.
        var bubble = UnityHost.Prefab("Bubble");
        bubble.layer = 5;
        bubble.AddComponent<DT_NGUI>().Label_DamageTextLabel = bubble.AddComponent<UILabel>();
        EffectManager_Ingame.instance.EffectText[0] = bubble;
        World.Make<Camera>(c => c.gameObject.layer = 5);
        game.POS_EFCAM.SetActive(true);
        game.POS_EFCAM.transform.position = new Vector3(5, 5, 5);
        game.Make_BubbleBox("HELLO", new Vector3(1, 2, 3));
        var shown = GameObject.Find("Bubble(Clone)");
        Assert.Equal("HELLO", shown.GetComponent<UILabel>().text);
        Assert.Equal(game.POS_EFCAM.transform, shown.transform.parent);
        // The bubble is parented under POS_EFCAM, and its z is flattened to 0 while x and y keep
        // the given point.
        Assert.Equal(new Vector3(1, 2, 0), shown.transform.position);

        var receiver = World.Make<Receiver>();
        World.Make<Player_Send_Function>(p => p.MainSC = receiver.gameObject).SetTransMove();
        // SetTransMove sends totrans_teleport to MainSC once.
        Assert.Equal(1, receiver.teleports);
    }
}
