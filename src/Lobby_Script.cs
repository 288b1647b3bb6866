/*
 * Runs the lobby screen as an integer state machine: Lobby_State picks which panel is visible, and
 * Update reapplies that choice every frame through SetUI. Button handlers play the click sound and
 * then set the state, load another scene, or open one of the inspector URLs. Music, effects,
 * info-panel, review and starter-kit choices live in PlayerPrefs and are read back into sprites
 * and objects at Start. Cloud save and load move the state to 5, which shows the loading panel;
 * saveend and loadend_error return it to 0, and loadend reloads 3_Lobby.
 */
using UnityEngine;
using System.Collections;

public class Lobby_Script : MonoBehaviour {

	public string URL_FACEBOOK;
	public string URL_COMMU;
	public string URL_NAVER;
	public string URL_REVIEW;

	public GameObject UI_NORMAL;
	public GameObject UI_OPTION;
	public GameObject UI_GPC;
	public GameObject UI_REVIEW;
	public GameObject UI_EXIT;
	public GameObject UI_Loading;
	public GameObject UI_R_SAVE;
	public GameObject UI_R_LOAD;
	public GameObject UI_INFOR;

	public GameObject UI_INFOR_ALL;
	public GameObject UI_INFOR_NONE;
	
	public UISprite SPRITE_BGM;
	public UISprite SPRITE_EFFECT;
	
	public GameObject UI_STARTERKIT;

	/// <summary>
	/// Panel selector read by SetUI: 0 UI_NORMAL, 1 UI_OPTION, 2 UI_GPC, 3 UI_REVIEW, 4 UI_EXIT, 5
	/// UI_Loading, 6 UI_R_SAVE, 7 UI_R_LOAD, 8 UI_INFOR, and 99 hides them all; any other value
	/// matches no case and leaves the panels as they were.
	/// </summary>
	private int Lobby_State;
	
	public Animation CamAni_togame;
	
	// Use this for initialization
	void Start () {
		// FrameManager.instance is assigned in its Awake, so a FrameManager must already have
		// woken in a loaded scene.
		FrameManager.instance.SetFrame ();	
		Lobby_State = 0;
		CheckBGM();
		SetUI_InforA();
		// CheckReview runs after the state is reset to 0, so it can switch the first screen to the
		// review prompt (3).
		CheckReview ();
		CheckStarterkit ();
	}
	
	void CheckBGM()
	{
		// GetInt returns 0 for a missing key, so on first launch both toggles show BTN_ON.
		if (PlayerPrefs.GetInt ("bgmoff") == 0) 
		{
			SPRITE_BGM.spriteName = "BTN_ON";
		} 
		else 
		{
			SPRITE_BGM.spriteName = "BTN_OFF";
		}
		
		if (PlayerPrefs.GetInt ("EFFECT_") == 0) 
		{
			SPRITE_EFFECT.spriteName = "BTN_ON";
		} 
		else 
		{
			SPRITE_EFFECT.spriteName = "BTN_OFF";
		}	
	}

	void Update () {
		// Escape from 0 opens the exit panel (4), and Escape from 4 returns to 0; the banner call
		// gets false on the way in and true on the way out, only when the "ad" preference is 0.
		// States 5, 6, 7 and 99 are not listed, so Escape leaves them unchanged.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Lobby_State == 0) {
				Lobby_State = 4;
				if(PlayerPrefs.GetInt("ad") == 0)
				{
					Prime31.AdMobAndroid.hideBanner (false);	
				}
			} else if (Lobby_State == 1) {
				Lobby_State = 0;
			} else if (Lobby_State == 2) {
				Lobby_State = 0;
			} else if (Lobby_State == 3) {
				Lobby_State = 0;
			} else if (Lobby_State == 4) {
				Lobby_State = 0;
				if(PlayerPrefs.GetInt("ad") == 0)
				{
					Prime31.AdMobAndroid.hideBanner (true);	
				}
			} else if (Lobby_State == 8) {
				Lobby_State = 0;
			}
		}

		// Running SetUI every frame means handlers only need to change Lobby_State; the new panel
		// appears on the next Update.
		SetUI ();
	}
	
	void SetUI_InforA()
	{
		// L_INFOR 0, which includes never set, shows UI_INFOR_ALL; 1 shows UI_INFOR_NONE;
		// btn_infor_on and btn_infor_off write these values.
		if (PlayerPrefs.GetInt ("L_INFOR") == 0) 
		{
			UI_INFOR_ALL.SetActive(true);
			UI_INFOR_NONE.SetActive(false);
		}
		else 
		{
			UI_INFOR_ALL.SetActive(false);
			UI_INFOR_NONE.SetActive(true);
		}
	}
	

	void SetUI () {
		switch (Lobby_State) {
		case 0:
			UI_NORMAL.SetActive (true);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 1:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (true);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 2:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (true);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 3:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (true);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 4:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (true);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 5:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(true);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 6:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(true);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		case 7:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(true);
			UI_INFOR.SetActive(false);
			break;
		case 8:
			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(true);
			break;
		// Used by WaitGo_Play to hide every panel while the camera animation plays.
		case 99:

			UI_NORMAL.SetActive (false);
			UI_OPTION.SetActive (false);			
			UI_GPC.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_Loading.SetActive(false);
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_INFOR.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Generic panel switch; i should be one of the SetUI case values, or the display stays
	/// unchanged.
	/// </summary>
	void Btn_Lobby_ (int i) {
		EffectManager.instance.AudioPlay (0);
		Lobby_State = i;
	}

	//
	// UI_Up
	//

	void toweapon () {
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("5_Weapon");
	}
	void tochar () {
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("6_Character");
	}
	
	void toplay()
	{
		EffectManager.instance.AudioPlay (0);
		StartCoroutine ("WaitGo_Play");
	}
	
	/// <summary>
	/// Sets 99 and calls SetUI at once so the panels vanish this frame; Update keeps reapplying 99
	/// during the one-second wait, which runs on scaled time, before 7_Select loads.
	/// </summary>
	IEnumerator WaitGo_Play()
	{
		Lobby_State = 99;
		SetUI ();
		CamAni_togame.enabled = true;
		CamAni_togame.Play ();
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("7_Select");
	}
	
	//
	// UI_normal
	//

	void tofacebook () {
		EffectManager.instance.AudioPlay (0);
		Application.OpenURL (URL_FACEBOOK);
	}
	void tocommu () {
		EffectManager.instance.AudioPlay (0);
		// Language 1 opens URL_NAVER; any other value, including the unset 0, opens URL_COMMU.
		if(PlayerPrefs.GetInt("Language")==1)
		{
			Application.OpenURL (URL_NAVER);	
		}
		else
		{
			Application.OpenURL (URL_COMMU);	
		}
	}
	
	void toreview()
	{
		EffectManager.instance.AudioPlay (0);
		Application.OpenURL (URL_REVIEW);
		// tox_review stores REVIEW = 1 so CheckReview never reopens the prompt; it also plays the
		// click sound again.
		tox_review ();
	}
	
	void tox()
	{
		EffectManager.instance.AudioPlay (0);
		Lobby_State = 0;
		// Same return path as Escape from state 4: back to 0, with the banner call made only when
		// "ad" is 0.
		if(PlayerPrefs.GetInt("ad") == 0)
		{
			Prime31.AdMobAndroid.hideBanner (true);	
		}
	}
	
	void tox_review()
	{
		PlayerPrefs.SetInt ("REVIEW", 1);
		EffectManager.instance.AudioPlay (0);
		Lobby_State = 0;
	}

	void toexit()
	{
		// The analytics session is ended first, and the quit is deferred 0.1 s by the EXITAPP
		// coroutine.
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
		StartCoroutine("EXITAPP");
	}
	
	IEnumerator EXITAPP()
	{
		yield return new WaitForSeconds(0.1f);
		Application.Quit ();	
	}

	void toachieve()
	{
		// When not signed in this only starts sign-in; the list appears on a later press once
		// isSignedIn is true.
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.showAchievements();
		} else {
			Prime31.PlayGameServices.authenticate ();
		}
		EffectManager.instance.AudioPlay (0);
	}
	
	void toleader()
	{
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.showLeaderboards ();
		} else {
			Prime31.PlayGameServices.authenticate(); 
		}
		EffectManager.instance.AudioPlay (0);
	}
	
	
	//
	// UI_option
	//
	
	void BTN_BGM()
	{
		// Flips bgmoff between 0 and 1; CheckBGM then refreshes both toggle sprites, and
		// BGM_MANAGER applies the new setting.
		if (PlayerPrefs.GetInt ("bgmoff") == 0) {
			
			PlayerPrefs.SetInt ("bgmoff", 1);		
			
		} else {
			
			PlayerPrefs.SetInt ("bgmoff", 0);		
		}
		
		CheckBGM ();
		BGM_MANAGER.instance.SetBgm ();
		EffectManager.instance.AudioPlay (0);
	}
	
	void BTN_EFFECT()
	{
		
		// Flips EFFECT_ between 0 and 1 and refreshes the sprites through the shared CheckBGM.
		if (PlayerPrefs.GetInt ("EFFECT_") == 0) {
			PlayerPrefs.SetInt ("EFFECT_", 1);		
			
		} else {
			PlayerPrefs.SetInt ("EFFECT_", 0);		
		}
		
		CheckBGM ();
		EffectManager.instance.AudioPlay (0);
	}
	
	void BTN_LANGUAGE(int i)
	{
		EffectManager.instance.AudioPlay (0);
		PlayerPrefs.SetInt ("Language", i);
		// Stores the language index, then reloads 3_Lobby so the scene starts over with it.
		Application.LoadLevel ("3_Lobby");
	}
	
	//
	// UI_s
	//
	
	void tomine()
	{
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("10_Mine");
	}
	void toupgrade()
	{
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("11_Upgrade");
	}
	void toarmor()
	{
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("12_Armor");
	}
	void toinfor()
	{
		EffectManager.instance.AudioPlay (0);
		Lobby_State = 8;
	}
	//
	// UI_save
	//
	
	void to_s_save()
	{
		EffectManager.instance.AudioPlay (0);
		Lobby_State = 6;
	}
	
	
	//
	// UI_load
	//
	
	void to_s_load()
	{
		EffectManager.instance.AudioPlay (0);
		Lobby_State = 7;
	}
	
	//
	// UI_save_Game
	//
	
	void tosave()
	{
		// Signed in: starts the cloud save and shows the loading panel until saveend resets the
		// state. Not signed in: only asks for sign-in, and the state is unchanged.
		if (Prime31.PlayGameServices.isSignedIn()) {
			DataManager.Instance.SaveData_Cloud();
			Lobby_State = 5;
		} else {
			Prime31.PlayGameServices.authenticate (); 
		}
	}
	
	void toload()
	{
		if (Prime31.PlayGameServices.isSignedIn()) {
			// State 5 stays until loadend reloads the scene or loadend_error returns to 0.
			Prime31.PlayGameServices.loadSnapshot("USERDATA_PZW");
			Lobby_State = 5;
		} else {
			Prime31.PlayGameServices.authenticate (); 
		}
	}
	
	void saveend()
	{
		EffectManager.instance.SystemMessage ("Data Save(Complete)", 1);
		Lobby_State = 0;
	}
	
	/// <summary>
	/// Passes the received string to LoadData_Cloud, then reloads 3_Lobby after 1.5 s; the loading
	/// panel stays up meanwhile because Lobby_State is still 5.
	/// </summary>
	void loadend(string getdata_)
	{
		EffectManager.instance.SystemMessage ("Data Load(Complete)", 1);
		DataManager.Instance.LoadData_Cloud (getdata_);
		StartCoroutine ("LoadWaitScene");
	}
	IEnumerator LoadWaitScene()
	{
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("3_Lobby");
	}
	void loadend_error()
	{
		// A failed load shows a message with level 2 and drops back to the main panel.
		EffectManager.instance.SystemMessage ("hasDataAvailable", 2);
		Lobby_State = 0;
	}
	
	void btn_infor_on()
	{
		PlayerPrefs.SetInt ("L_INFOR", 0);
		SetUI_InforA ();
	}
	void btn_infor_off()
	{
		PlayerPrefs.SetInt ("L_INFOR", 1);
		SetUI_InforA ();
	}
	
	void CheckReview()
	{
		// The prompt appears only while REVIEW is 0 and kills reach 20; for example, 19 kills keep
		// state 0 and 20 kills give state 3.
		if (PlayerPrefs.GetInt ("REVIEW") == 0) {
			if(DataManager.Instance.gameData.Infor_KillMonster >= 20)
			{
				Lobby_State = 3;
			}
		}
	}
	
	void CheckStarterkit()
	{
		// STARTERKIT1 at 0, which includes never set, shows the starter-kit object.
		if (PlayerPrefs.GetInt ("STARTERKIT1") == 0) 
		{
			UI_STARTERKIT.SetActive(true);	
		}
		else
		{
			UI_STARTERKIT.SetActive(false);
		}
	}
	
}
