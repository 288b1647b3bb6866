/*
 * Runs the in-game HUD and session flow for a Unity scene. Awake loads weapon and player stats,
 * either from fixed test values or from saved inventory and lookup tables, and Start derives the
 * HP and shield maxima from them and sets up the view, weapon UI and skill cooldowns. Update
 * redraws the UI every frame from the static GameState value; the pause and exit handlers here set
 * it, and since it is public static it can also be set elsewhere. On the first frame in state 9 or
 * 10, the result screen is built once, earned loot is added to the saved game data, and scores go
 * to SocialManager. Scene-change handlers reset Time.timeScale before loading a scene.
 */
using UnityEngine;

public class Game_Script : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake so other scripts can reach this component; it holds the most recently
	/// awakened one.
	/// </summary>
	public static Game_Script instance;
	
	/// <summary>
	/// When true, UserData_Get ignores saved data and fills fixed stats; the inspector value can
	/// override this default.
	/// </summary>
	public bool TESTMODE = true;
	
	public Camera Cam3rd;
	public Camera Cam1rd;
	public Animator CamDie;
	
	/// <summary>
	/// 0 enables Cam3rd and 1 enables Cam1rd; see ChangeView.
	/// </summary>
	int View;
	public GameObject ControllOb;
	
	/// <summary>
	/// Screen selector read by SetUI each frame: 0 is the in-game HUD, 1 pause, 4 all panels
	/// hidden, 9 the UI_OVER result and 10 the UI_CLEAR result; any other value leaves the panels
	/// as they are.
	/// </summary>
	public static int GameState;

	public GameObject UI_GAME;
	public GameObject UI_PAUSE;
	public GameObject UI_CLEAR;
	public GameObject UI_OVER;
	public GameObject UI_ITEM;
	
	public GameObject[] UI_BTN_RESTART;

	public static float Move_Speed;
	public static float Bomb_Damage;
	
	/// <summary>
	/// Hp and Shield are current values. Start copies them into max_hp and max_Shield, so
	/// UserData_Get must fill them in Awake before Start runs.
	/// </summary>
	public static int Hp;
	public static int max_hp;
	public static int Shield;
	public static int max_Shield;
	
	public UISlider HP_BAR;
	public UILabel HP_LABEL;
	public UISlider Shield_BAR;
	public UILabel Shield_LABEL;
	
	public UILabel Label_S2;
		
	public static int GetGold;
    /// <summary>
    /// Two-slot tallies added in SetResultItem: getmat goes into block_gray and block_gold, and
    /// getbox goes into scroll[0] and scroll[1].
    /// </summary>
    public int[] getmat = new int[2];
    public int[] getbox = new int[2];	
	/// <summary>
	/// Added index by index into skin_soul, so it needs at least as many slots as skin_soul has.
	/// </summary>
	public int[] getskinmat = new int[100];
	
	public UILabel GoldLabel;

	public UILabel ClearNumber;
	public UILabel Label_Wave_;

	public int getgem;
	public int getexp;
	public int getkey;
	public int headshot;
	
	public UILabel[] Label_ResultItem = new UILabel[6];

	public UILabel Label_Result_Text;
	
	public GameObject OB_Result_Killmon;
	public UILabel Label_Result_Killmon;
	
	public GameObject Btn_Next;
	
	/// <summary>
	/// Latch so the one-time result setup in SetUI states 9 and 10 runs on the first such frame
	/// only, even though SetUI is called every frame.
	/// </summary>
	bool GameOver;
	bool NewScore;

	public GameObject NewScore_Ob;
	
	/// <summary>
	/// Set once loot has been credited. torestart and toexit also set it, after which SetResultItem
	/// is no longer reached from SetUI.
	/// </summary>
	bool GameReward;

	public static int GameMode;
	public int NowStage;
	public int NowStage_Etc;

	public UILabel Stage_END_Label;
	
	/// <summary>
	/// Shows each tally as "+n" on the result labels, adds the same tallies plus kill count,
	/// headshots and whole seconds of play time into the persistent game data, then saves. Because
	/// it adds rather than sets, a second call would credit everything again, which is why SetUI
	/// guards it with GameReward.
	/// </summary>
	void SetResultItem()
	{
		Label_ResultItem[0].text = "+"+GetGold;
		Label_ResultItem[1].text = "+"+getgem;
		Label_ResultItem[2].text = "+"+getmat[0];
		Label_ResultItem[3].text = "+"+getmat[1];
		Label_ResultItem[4].text = "+"+getbox[0];
		Label_ResultItem[5].text = "+"+getbox[1];
		Label_ResultItem[6].text = "+"+getexp;
		Label_ResultItem[7].text = "+"+getkey;
		
		Singleton<DataManager>.Instance.gameData.gold += GetGold;
		Singleton<DataManager>.Instance.gameData.gem += getgem;
		Singleton<DataManager>.Instance.gameData.block_gray += getmat[0];
		Singleton<DataManager>.Instance.gameData.block_gold += getmat[1];
		
		Singleton<DataManager>.Instance.gameData.scroll[0] += getbox[0];
		Singleton<DataManager>.Instance.gameData.scroll[1] += getbox[1];
		
		Singleton<DataManager>.Instance.gameData.playerExp += getexp;
		Singleton<DataManager>.Instance.gameData.key += getkey;
		
		Singleton<DataManager>.Instance.gameData.Infor_KillMonster += InGame_MapManager.KilledMonster;
		Singleton<DataManager>.Instance.gameData.Infro_HeadShot += headshot;
		// The cast truncates: 95.8 seconds adds 95.
		Singleton<DataManager>.Instance.gameData.Infor_PlayTime += (int)InGame_MapManager.instance.StreamTime;
		
		for(int i=0; i<Singleton<DataManager>.Instance.gameData.skin_soul.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.skin_soul[i] += getskinmat[i];
		}
		
		Singleton<DataManager>.Instance.SaveData();
	}
	
	/// <summary>
	/// Runs before Start, so stats are loaded and GameMode and NowStage are read from PlayerPrefs
	/// before Start computes the maxima.
	/// </summary>
	void Awake()
	{
		instance = this;
        
		// Zeroed here because SetUI_InvenWeapon and SETUI_SPRITE_AIM in Start use the selected
		// slot as an index.
		State_Weapon = 0;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset mode means mode 0.
		GameMode = PlayerPrefs.GetInt("MODE_TYPE");
		NowStage = PlayerPrefs.GetInt("STAGE");
		NowStage_Etc = PlayerPrefs.GetInt("STAGE_ETC");
		
		UserData_Get();
		SetSprite_Weapon();

		// toinven sets this back to 0 before leaving for the weapon scene.
		PlayerPrefs.SetInt("bgm",1);
	    GameReward = false;

		
		SetRestartBtn();
	}
	
	/// <summary>
	/// In GameMode 3, every restart button and the next button are hidden from the start.
	/// </summary>
	void SetRestartBtn()
	{
		if(GameMode == 3)
		{
			for(int i=0; i<UI_BTN_RESTART.Length; i++)
				UI_BTN_RESTART[i].SetActive(false);
			
			Btn_Next.SetActive(false);
		}

	}
	

	
	void Start()
	{	
		View =0;
		ChangeView();
		
		GameState = 0;
		
		GetGold = 0;
		// The maxima come from the values loaded in Awake; for example, test mode gives Hp 100, so
		// the bar starts at 100/100.
		max_hp = Hp;
		max_Shield = Shield;
		GameOver = false;
		NewScore = false;
		
		SetUI_InvenWeapon();
		SetPauseUI();
		
		// Only slot 0's special type and zoom value are applied here, matching State_Weapon 0 from
		// Awake.
		SETBTN_ETC(SP[0]);
		
		DemoFppCharaCS.instance.zoomFovMin = SP_VALUE[0];
		SETUI_SPRITE_AIM(0);
		
		UserData_Get_Start();
	}
	
	public UILabel[] Label_Bullet;

	public int[] GUNNUM_ = new int[4];
	public int[] GTYPE1 = new int[4];
	public int[] GTYPE2 = new int[4];
	public int[] BTYPE = new int[4];
	public int[] DAMAGE = new int[4];
	public float[] ASPEED = new float[4];
	public int[] CLIP = new int[4];

	/// <summary>
	/// CLIP_NOW starts as one full clip and CLIP_MAX as three clips; a clip of 30 shows 30/90 on
	/// the bullet label.
	/// </summary>
	public int[] CLIP_NOW = new int[4];
	public int[] CLIP_MAX = new int[4];
	public int[] AT_RANGE = new int[4];
	public int[] SP = new int[4];
	public int[] SP_VALUE = new int[4];

	public UISprite[] Sprite_Weapon = new UISprite[3];
	
	/// <summary>
	/// Sprite names are built from slot index and weapon number, so slot 1 with weapon 4 gives
	/// G_1_4; only three slots have sprites.
	/// </summary>
	void SetSprite_Weapon()
	{
		Sprite_Weapon[0].spriteName = "G_0_"+GUNNUM_[0];
		Sprite_Weapon[1].spriteName = "G_1_"+GUNNUM_[1];
		Sprite_Weapon[2].spriteName = "G_2_"+GUNNUM_[2];
	}
	
	//무기선택할것을
	void ChangeGun(int GunNum_)
	{

		// Switching is refused when the slot is already active or the character is mid-change or
		// mid-reload; the animation trigger fires before the state and UI change.
		if((State_Weapon != GunNum_) && !DemoFppCharaCS.instance.IsChange && !DemoFppCharaCS.instance.IsReload)
		{
			DemoFppCharaCS.instance.PLAYERANI.SetTrigger("Change");
			
			State_Weapon = GunNum_;
			SetUI_InvenWeapon();
			DemoFppCharaCS.instance.SetChangeGun(GunNum_);
		}
	}
	
	[HideInInspector]
	public int State_Weapon;
	
	public UISprite[] Sprite_UWB;
	public UISprite[] Sprite_UWS;
	public UILabel[] Label_UWI;
	
	/// <summary>
	/// Resets every slot button to default, then highlights the selected one; State_Weapon must be
	/// a valid index into Sprite_UWB.
	/// </summary>
	void SetUI_InvenWeapon()
	{
		for(int i=0; i<Sprite_UWB.Length; i++)
			Sprite_UWB[i].spriteName = "ButtonDefault";
		
		Sprite_UWB[State_Weapon].spriteName = "ButtonPressed_Green";
	}
	
	/// <summary>
	/// Fills the four parallel per-slot arrays (index = weapon slot), plus bomb damage, move speed,
	/// HP and shield.
	/// </summary>
	void UserData_Get()
	{
        if(TESTMODE)
        {
			for (int i=0;i<4; i++)
			{
				GUNNUM_[i] = 0;
				GTYPE1[i] = 0;
				GTYPE2[i] = 0;
				BTYPE[i] = 0;
				DAMAGE[i] = 100;
				ASPEED[i] = 0.12f;
				CLIP[i] = 30;
				CLIP_NOW[i] = CLIP[i];
				
				CLIP_MAX[i] = CLIP[i]*3;
				AT_RANGE[i] = 40;
				SP[i] = 0;
				SP_VALUE[i] = 0;
			}
			
			// After the shared defaults, a few slots are overwritten; slot 2 fires slower (0.75)
			// with range 5.
			GUNNUM_[0] = 2;
			GUNNUM_[1] = 4;
			GUNNUM_[2] = 3;
			GUNNUM_[3] = 5;
			
			GTYPE1[0] = 0;
			GTYPE1[1] = 1;
			GTYPE1[2] = 2;
			
			GTYPE2[0] = 0;
			GTYPE2[1] = 0;
			GTYPE2[2] = 2;

			
			ASPEED[2] = 0.75f;
			AT_RANGE[2] = 5;

			
			Bomb_Damage = 300;

			Move_Speed = 6f;
			
			Hp = 100;
			Shield = 100;
        }
		else
		{
			GUNNUM_[0] = Singleton<DataManager>.Instance.gameData.WeaponInven_1[0].WeaponNum;
			GUNNUM_[1] = Singleton<DataManager>.Instance.gameData.WeaponInven_2[0].WeaponNum;
			GUNNUM_[2] = Singleton<DataManager>.Instance.gameData.WeaponInven_3[0].WeaponNum;
			GUNNUM_[3] = Singleton<DataManager>.Instance.gameData.WeaponInven_4[0].WeaponNum;
			
			for(int i=0; i<4; i++)
			{
				int lv=0;
				switch(i)
				{
				case 0:	lv = Singleton<DataManager>.Instance.gameData.WeaponInven_1[0].Lv;	break;
				case 1:	lv = Singleton<DataManager>.Instance.gameData.WeaponInven_2[0].Lv;	break;
				case 2:	lv = Singleton<DataManager>.Instance.gameData.WeaponInven_3[0].Lv;	break;
				case 3:	lv = Singleton<DataManager>.Instance.gameData.WeaponInven_4[0].Lv;	break;
					
				}
				// Columns 1 to 9 of w_get are read below; column 0 is not used.
				float[] w_get = DataBaseScript.instance.DataGet_Weapon(i, GUNNUM_[i]);
			
				GTYPE1[i] = (int)w_get[1];
				GTYPE2[i] = (int)w_get[2];
				BTYPE[i] = (int)w_get[3];
				// Each level adds 10% of base damage, truncated: base 200 at lv 3 gives 200 +
				// (int)60 = 260.
				DAMAGE[i] = (int)w_get[4] + (int)(0.1f*w_get[4]*lv);
				
				
				ASPEED[i] = w_get[5];
				CLIP[i] = (int)w_get[6];
				CLIP_NOW[i] = CLIP[i];
				
				CLIP_MAX[i] = CLIP[i]*3;
				AT_RANGE[i] = (int)w_get[7];
				SP[i] = (int)w_get[8];
				SP_VALUE[i] = (int)w_get[9];
				
			}
			// Slot 3's damage doubles as bomb damage.
			Bomb_Damage = DAMAGE[3];


			int[] skin_get = DataBaseScript.instance.DataGet_SkinAbil();
			Hp = skin_get[0];
			Shield = skin_get[1];
			// Each point of skin_get[2] adds 0.06, so 10 points give 6.6.
			Move_Speed = 6.0f + 0.06f * skin_get[2];
		}

		Debug.Log("이동속도 = "+Move_Speed);
		Debug.Log("체력 = "+Hp);
		Debug.Log("실드 = "+Shield);
	}
	
	/// <summary>
	/// Upgrade values act as percentage cuts to a 5 second base cooldown: a value of 20 gives 5 -
	/// 5*20/100 = 4 seconds.
	/// </summary>
	void UserData_Get_Start()
	{
		float Skill1_cold = 5f;
		float Skill3_cold = 5f;
		
		float data13 = DataBaseScript.instance.DataGet_Upgrade_Data(13);
		float data11 = DataBaseScript.instance.DataGet_Upgrade_Data(11);
		
		float skill1_ = Skill1_cold * data13 / 100;
		float skill3_ = Skill3_cold * data11 / 100;
		
		DemoFppCharaCS.instance.Skill1_ColdDown = Skill1_cold - skill1_;
		DemoFppCharaCS.instance.Skill3_ColdDown = Skill3_cold - skill3_;
	}
	
	/// <summary>
	/// SetUI runs before input, so the panels follow GameState every frame; Escape only toggles
	/// between states 0 and 1.
	/// </summary>
	void Update()
	{
		SetUI();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameState == 0)
			{
				topause();
			}
			else if(GameState == 1)
			{
				toresume();
			}
		}
	}
	
	/// <summary>
	/// Refused once the map reports a clear. timeScale 0 freezes scaled time, but Update still
	/// runs, which lets Escape resume.
	/// </summary>
	void topause()
	{
		if(GameState == 0 && !InGame_MapManager.instance.GameClear)
		{
			// Banner calls only happen while the ad preference is 0; pausing calls
			// hideBanner(false) and leaving pause calls hideBanner(true).
			if(PlayerPrefs.GetInt("ad")==0)
				Prime31.AdMobAndroid.hideBanner(false);
			
			Time.timeScale = 0;
			GameState = 1;
		}
	}
	void toresume()
	{
		if(GameState == 1)
		{
			Time.timeScale = 1f;
			GameState = 0;
			
			if(PlayerPrefs.GetInt("ad")==0)
				Prime31.AdMobAndroid.hideBanner(true);
		}

	}
	
	/// <summary>
	/// timeScale is global and survives scene loads, so it is reset before loading. The loading
	/// scene is chosen by the map's Mode_Int; a value outside 0 to 3 loads nothing.
	/// </summary>
	void torestart()
	{
		Time.timeScale = 1f;
		
		if(PlayerPrefs.GetInt("ad")==0)
			Prime31.AdMobAndroid.hideBanner(true);
		
		if(!GameReward)
		{
			GameReward = true;
		}


		if(InGame_MapManager.instance.Mode_Int == 0)
		{
			Application.LoadLevel("8_Loading_togame");
		}
		else if(InGame_MapManager.instance.Mode_Int == 1)
		{
			Application.LoadLevel("13_Loading_togame_survival");
		}
		else if(InGame_MapManager.instance.Mode_Int == 2)
		{
			Application.LoadLevel("14_Loading_togame_explore");
		}
		else if(InGame_MapManager.instance.Mode_Int == 3)
		{
			Application.LoadLevel("15_Loading_togame_bossraid");
		}


	}

	void toinven()
	{
		Time.timeScale = 1f;
		
		if(PlayerPrefs.GetInt("ad")==0)
			Prime31.AdMobAndroid.hideBanner(true);
		
		PlayerPrefs.SetInt("bgm",0);
		BGM_MANAGER.instance.SetBgm();
		
		Application.LoadLevel("5_Weapon");
	}

	void toexit()
	{
		Time.timeScale = 1f;
		
		if(PlayerPrefs.GetInt("ad")==0)
			Prime31.AdMobAndroid.hideBanner(true);
		
		if(!GameReward)
		{

			GameReward = true;
		}
		
		Application.LoadLevel("9_Loading_tolobby");
	}
	
	/// <summary>
	/// Loads no scene; state 9 makes the next SetUI show the result panel and credit loot.
	/// </summary>
	void toexit_inpause()
	{
		Time.timeScale=1f;
		
		GameState = 9;
	}

	void tonext()
	{
		Time.timeScale = 1f;
		
		if(PlayerPrefs.GetInt("ad")==0)
			Prime31.AdMobAndroid.hideBanner(true);
		
		// STAGE is advanced before loading, so the next scene's Awake reads the following stage
		// number.
		PlayerPrefs.SetInt("STAGE",PlayerPrefs.GetInt("STAGE")+1);
		Application.LoadLevel("8_Loading_togame");
	}
	
	void SetUI()
	{
		switch(GameState)
		{
		case 0:
			UI_GAME.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_ITEM.SetActive(false);
			ControllOb.SetActive(true);

			// Float division gives the bar's 0 to 1 fill: 50/100 becomes 0.5.
			HP_BAR.value = (float)Hp/(float)max_hp;
			Shield_BAR.value = (float)Shield/(float)max_Shield;
			
			HP_LABEL.text = Hp+"/"+max_hp;
			Shield_LABEL.text = Shield+"/"+max_Shield;
			
			Label_S2.text = ""+DemoFppCharaCS.instance.S2_HAVE;
			
			Label_Bullet[0].text = CLIP_NOW[0]+"/"+CLIP_MAX[0];
			Label_Bullet[1].text = CLIP_NOW[1]+"/"+CLIP_MAX[1];
			// Slot 2 shows text from language entry 175 instead of an ammo count.
			Label_Bullet[2].text = ""+DataTableManager.Instance.GetLanguageData(175);

			GoldLabel.text = ""+GetGold;

			if(GameMode == 0)
			{
				// WaveNumber is zero-based, so +1 shows the first wave as WAVE 1.
				Label_Wave_.text = "WAVE "+(InGame_MapManager.instance.WaveNumber+1)+"/"+InGame_MapManager.instance.MaxWave;
				ClearNumber.text = InGame_MapManager.instance.WaveKill + "/"+InGame_MapManager.instance.WaveGoal;
			}
			else if(GameMode == 1)
			{
				Label_Wave_.text = "";
				ClearNumber.text = ""+InGame_MapManager.KilledMonster;
			}
			else if(GameMode == 2)
			{
				Label_Wave_.text = "";
				ClearNumber.text = ""+InGame_MapManager.KilledMonster;
			}


			break;
		case 1:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			ControllOb.SetActive(false);
			UI_ITEM.SetActive(false);
			break;
		case 4:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			ControllOb.SetActive(false);
			UI_ITEM.SetActive(false);
			
			break;
		case 9:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(true);
			ControllOb.SetActive(false);
			UI_ITEM.SetActive(true);	

			// Runs once: it stops the music, switches to the Cam1rd view with CamDie enabled,
			// credits loot and submits rankings if not already done, and fills the result text for
			// the mode.
			if(!GameOver)
			{
				if(PlayerPrefs.GetInt("ad")==0)
					Prime31.AdMobAndroid.hideBanner(false);
				BGM_GAME.instance.OFFBGM();
				
				CamDie.enabled = true;
				View = 1;
				ChangeView();
				
				if(!GameReward)
				{
					SetResultItem();
					saverankend();
					GameReward = true;
				}
				
				Singleton<DataManager>.Instance.SaveData();
				
				if(GameMode == 0)
				{
					Label_Result_Text.text = ""+DataTableManager.Instance.GetLanguageData(38);
					Stage_END_Label.text = DataTableManager.Instance.GetLanguageData(173)+" "+InGame_MapManager.instance.NowStage;
					OB_Result_Killmon.SetActive(false);
				}
				if(GameMode == 1)
				{
					Debug.Log("SURVIVAL END = "+InGame_MapManager.KilledMonster);
					Label_Result_Text.text = ""+DataTableManager.Instance.GetLanguageData(58);
					Stage_END_Label.gameObject.SetActive(false);
					OB_Result_Killmon.SetActive(true);
					Label_Result_Killmon.text = ""+InGame_MapManager.KilledMonster;
				}
				else if(GameMode == 2)
				{
					Debug.Log("EXPLORE END = "+InGame_MapManager.KilledMonster);
					Label_Result_Text.text = ""+DataTableManager.Instance.GetLanguageData(58);
					Stage_END_Label.gameObject.SetActive(false);
					OB_Result_Killmon.SetActive(true);
					Label_Result_Killmon.text = ""+InGame_MapManager.KilledMonster;
				}
				else if(GameMode == 3)
				{
					Label_Result_Text.text = ""+DataTableManager.Instance.GetLanguageData(174);
					Stage_END_Label.gameObject.SetActive(false);
					OB_Result_Killmon.SetActive(false);
				}
				
				
				GameOver = true;
			}
			break;
		case 10:

			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(true);
			UI_OVER.SetActive(false);
			ControllOb.SetActive(false);
			UI_ITEM.SetActive(true);	
			
			if(!GameOver)
			{
				if(PlayerPrefs.GetInt("ad")==0)
					Prime31.AdMobAndroid.hideBanner(false);
				BGM_GAME.instance.OFFBGM();
				
				CheckNextBtn();
	 
			 	DemoFppCharaCS.PlayerAni_Static.SetBool("Move",false);


				CamDie.enabled = true;
				View = 1;
				ChangeView();
				
				// For mode 0, the stored best for the difficulty in Difficult_Int is raised only
				// when NowStage beats it, and then NewScore_Ob is shown. Difficulties 0 to 2 also
				// submit to boards 0 to 2; 3 and 4 submit nothing.
				if(!GameReward)
				{
					if(GameMode == 0)
					{
						Stage_END_Label.text = DataTableManager.Instance.GetLanguageData(173)+" "+InGame_MapManager.instance.NowStage;
						OB_Result_Killmon.SetActive(false);
						switch(InGame_MapManager.instance.Difficult_Int)
						{
							
						case 0:
							if(Singleton<DataManager>.Instance.gameData.Maxstageclear < InGame_MapManager.instance.NowStage)
							{
								Singleton<DataManager>.Instance.gameData.Maxstageclear = InGame_MapManager.instance.NowStage;
								NewScore_Ob.SetActive(true);
							}
							SocialManager.instance.RankEnd(0,InGame_MapManager.instance.NowStage);
							break;
						case 1:
							if(Singleton<DataManager>.Instance.gameData.Maxstageclear_normal < InGame_MapManager.instance.NowStage)
							{
								Singleton<DataManager>.Instance.gameData.Maxstageclear_normal = InGame_MapManager.instance.NowStage;
								NewScore_Ob.SetActive(true);
							}
							SocialManager.instance.RankEnd(1,InGame_MapManager.instance.NowStage);
							break;
						case 2:
							if(Singleton<DataManager>.Instance.gameData.Maxstageclear_hard < InGame_MapManager.instance.NowStage)
							{
								Singleton<DataManager>.Instance.gameData.Maxstageclear_hard = InGame_MapManager.instance.NowStage;
								NewScore_Ob.SetActive(true);
							}
							SocialManager.instance.RankEnd(2,InGame_MapManager.instance.NowStage);
							break;
						case 3:
							if(Singleton<DataManager>.Instance.gameData.Maxstageclear_hell < InGame_MapManager.instance.NowStage)
							{
								Singleton<DataManager>.Instance.gameData.Maxstageclear_hell = InGame_MapManager.instance.NowStage;
								NewScore_Ob.SetActive(true);
							}
							break;
						case 4:
							if(Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell < InGame_MapManager.instance.NowStage)
							{
								Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell = InGame_MapManager.instance.NowStage;
								NewScore_Ob.SetActive(true);
							}
							break;
							
						}
					}

					// Loot is credited after the best-stage update, so the SaveData inside
					// SetResultItem also stores the new best.
					SetResultItem();
					saverankclear();
					GameReward = true;
				}
				
				GameOver = true;
			}
			break;
		}
	}
	
	/// <summary>
	/// Toggles between the two cameras; if View is anything other than 0 or 1 it stays unchanged,
	/// but ChangeView still runs.
	/// </summary>
	void ViewChange()
	{
		if(View == 0)
		{
			View = 1;
		}
		else if(View == 1)
		{
			View = 0;
		}
		
		ChangeView();
	}
	
	void ChangeView()
	{
		if(View == 0)
		{
			Cam3rd.enabled = true;
			Cam1rd.enabled = false;
		}
		else if(View == 1)
		{
			Cam3rd.enabled = false;
			Cam1rd.enabled = true;
		}
	}
	
	public UISprite[] Sprite_Pause_Graphic;
	public UISprite Sprite_Pause_DamageText;
	public UISprite Sprite_Pause_BGM;
	public UISprite Sprite_Pause_EFFECTSOUND;
	public UISprite Sprite_Pause_Blood;
	
	/// <summary>
	/// gint_ is stored as QUALITY and later used by SetPauseUI as an index into three sprites, so
	/// it must be 0 to 2.
	/// </summary>
	void tographic(int gint_)
	{
		PlayerPrefs.SetInt("QUALITY",gint_);
		SetPauseUI();
	}
	
	/// <summary>
	/// This and the other toggles flip their preference between 0 and 1; SetPauseUI shows 0 as On.
	/// </summary>
	void todamagetext()
	{
		if(PlayerPrefs.GetInt("QUALITY2")==0)
			PlayerPrefs.SetInt("QUALITY2",1);
		else
			PlayerPrefs.SetInt("QUALITY2",0);
		
		SetPauseUI();
	}
	
	void tobgm()
	{
		if(PlayerPrefs.GetInt("bgmoff")==0)
			PlayerPrefs.SetInt("bgmoff",1);
		else
			PlayerPrefs.SetInt("bgmoff",0);
		
		// The in-game music is refreshed after the flag changes, before the switch sprite is
		// redrawn.
		BGM_GAME.instance.SetBgm_Ingame();

		SetPauseUI();
	}
	
	void toeffect()
	{
		if(PlayerPrefs.GetInt("EFFECT_")==0)
			PlayerPrefs.SetInt("EFFECT_",1);
		else
			PlayerPrefs.SetInt("EFFECT_",0);
		
		SetPauseUI();
	}
	
	void toblood()
	{
		if(PlayerPrefs.GetInt("QUALITY3")==0)
			PlayerPrefs.SetInt("QUALITY3",1);
		else
			PlayerPrefs.SetInt("QUALITY3",0);
		
		SetPauseUI();
	}
	
	/// <summary>
	/// Missing keys read as 0, so with no saved settings quality 0 is highlighted and every switch
	/// shows On.
	/// </summary>
	void SetPauseUI()
	{
		for(int i=0; i<3; i++)
			Sprite_Pause_Graphic[i].spriteName = "BB_UI_Button_Gray";

		Sprite_Pause_Graphic[PlayerPrefs.GetInt("QUALITY")].spriteName = "BB_UI_Button_Green2";
	
		if(PlayerPrefs.GetInt("QUALITY2")==0)
			Sprite_Pause_DamageText.spriteName = "OnOffSwitch_On";
		else
			Sprite_Pause_DamageText.spriteName = "OnOffSwitch_Off";
		
		if(PlayerPrefs.GetInt("bgmoff")==0)
			Sprite_Pause_BGM.spriteName = "OnOffSwitch_On";
		else
			Sprite_Pause_BGM.spriteName = "OnOffSwitch_Off";
		
		if(PlayerPrefs.GetInt("EFFECT_")==0)
			Sprite_Pause_EFFECTSOUND.spriteName = "OnOffSwitch_On";
		else
			Sprite_Pause_EFFECTSOUND.spriteName = "OnOffSwitch_Off";
		
		if(PlayerPrefs.GetInt("QUALITY3")==0)
			Sprite_Pause_Blood.spriteName = "OnOffSwitch_On";
		else
			Sprite_Pause_Blood.spriteName = "OnOffSwitch_Off";
	}
	
	public GameObject POS_TEXT_BUBBLE;
	public GameObject POS_EFCAM;
	
	/// <summary>
	/// Maps a world point into the UI camera's space through shared viewport coordinates and moves
	/// the POS_TEXT_BUBBLE anchor there. It then spawns the text effect on that anchor and
	/// reparents it to POS_EFCAM; setting Transform.parent keeps world position, so the effect
	/// stays at the anchor's spot.
	/// </summary>
	public void Make_BubbleBox(string TextString, Vector3 POS_VEC3)
	{
		GameObject effectTextCharacter = GameObject.Instantiate(EffectManager_Ingame.instance.EffectText[0]) as GameObject;
		
		Camera srcCamera = Camera.main;
		Camera dstCamera = NGUITools.FindCameraForLayer(effectTextCharacter.layer);
		
		Vector3 pos = dstCamera.ViewportToWorldPoint(srcCamera.WorldToViewportPoint(POS_VEC3));
		// z is zeroed to keep the bubble on the UI plane.
		pos.z = 0.0f;
		
		POS_TEXT_BUBBLE.transform.position = pos;
		// With DontRequireReceiver, the text is silently dropped if nothing on the effect handles
		// SetDamageText.
		effectTextCharacter.SendMessage("SetDamageText", TextString,SendMessageOptions.DontRequireReceiver);
		
		effectTextCharacter.transform.parent = POS_TEXT_BUBBLE.transform;
		effectTextCharacter.transform.localPosition = new Vector3(0,0,0);
		effectTextCharacter.transform.localScale = new Vector3(1,1,1);
		effectTextCharacter.transform.parent = POS_EFCAM.transform;
	}
	
	public GameObject BTN_SCOPE;
	/// <summary>
	/// Values other than 0 and 1 leave the scope button as it is.
	/// </summary>
	public void SETBTN_ETC(int i_)
	{
		switch(i_)
		{
		case 0:	BTN_SCOPE.SetActive(false);		break;
		case 1:	BTN_SCOPE.SetActive(true);		break;
	
		}
	}
	
	public UISprite Sprite_Aim;
	/// <summary>
	/// Maps the slot's GTYPE2 to a crosshair sprite; types 1 and 5 share CH9, and an unlisted type
	/// keeps the current sprite.
	/// </summary>
	public void SETUI_SPRITE_AIM(int wnum_)
	{
		int num_ = GTYPE2[wnum_];
		switch(num_)
		{
			case 0: Sprite_Aim.spriteName = "CH16";	break;
			case 1: Sprite_Aim.spriteName = "CH9";	break;
			case 2: Sprite_Aim.spriteName = "CH7";	break;
			case 3: Sprite_Aim.spriteName = "CH15";	break;
			case 4: Sprite_Aim.spriteName = "CH17";	break;
			case 5: Sprite_Aim.spriteName = "CH9";		break;
		}
	}
	
	/// <summary>
	/// Next is offered only while NowStage is below the table's last mission stage.
	/// </summary>
	void CheckNextBtn()
	{
		
		if(NowStage < DataTableManager.Instance.Max_MissionStage)
		{
			Btn_Next.SetActive(true);
		}
		else
		{
			Btn_Next.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Backgrounding the app during play pauses the game; returning leaves it paused until the
	/// player resumes.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			if(Game_Script.GameState == 0)
			{
				topause();
			}
		}
		else	
		{
		}
	}
	/// <summary>
	/// Mode 0 boards are chosen by the DIFFICULT preference, and other modes by NowStage_Etc.
	/// </summary>
	void torank()
	{
		int difficult = PlayerPrefs.GetInt("DIFFICULT");
		
	
			if(GameMode == 0)
			{
				SocialManager.instance.ViewRank(GameMode,difficult);
			}
			else
			{
				SocialManager.instance.ViewRank(GameMode,NowStage_Etc);
			}
		
	}
	/// <summary>
	/// Board ids follow from mode and NowStage_Etc: mode 1 uses 5 + NowStage_Etc for 0 to 3, and
	/// mode 2 uses 9 + NowStage_Etc for 0 to 2. For example, mode 1 with NowStage_Etc 2 sends the
	/// kill count to board 7; other cases submit nothing here.
	/// </summary>
	void saverankend()
	{
		if(GameMode == 0)
		{
		}
		else if(GameMode == 1)
		{
			switch(NowStage_Etc)
			{
				case 0:
				SocialManager.instance.RankEnd(5,InGame_MapManager.KilledMonster);
				break;
			case 1:
				SocialManager.instance.RankEnd(6,InGame_MapManager.KilledMonster);
				break;
			case 2:
				SocialManager.instance.RankEnd(7,InGame_MapManager.KilledMonster);
				break;
			case 3:
				SocialManager.instance.RankEnd(8,InGame_MapManager.KilledMonster);
				break;
			}
		}
		else if(GameMode == 2)
		{
			switch(NowStage_Etc)
			{
				case 0:
				SocialManager.instance.RankEnd(9,InGame_MapManager.KilledMonster);
				break;
			case 1:
				SocialManager.instance.RankEnd(10,InGame_MapManager.KilledMonster);
				break;
			case 2:
				SocialManager.instance.RankEnd(11,InGame_MapManager.KilledMonster);
				break;
			}
		}
		else if(GameMode == 3)
		{
		}
	}
	/// <summary>
	/// Only GameMode 3 with NowStage_Etc 0 submits on clear, sending whole seconds of StreamTime to
	/// board 12; mode 0 clears are submitted inside SetUI.
	/// </summary>
	void saverankclear()
	{
		if(GameMode == 0)
		{
		}
		else if(GameMode == 1)
		{
		}
		else if(GameMode == 2)
		{
		}
		else if(GameMode == 3)
		{
			switch(NowStage_Etc)
			{
				case 0:
				SocialManager.instance.RankEnd(12,(int)InGame_MapManager.instance.StreamTime);
				break;

			}
			
		}
	}
}
