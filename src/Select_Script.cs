/*
 * Runs the stage-select screen. MAP_STATE chooses the active UI_ALL panel: 0 is the root, 1 a
 * world map chosen by MAPNUM, and 2, 3 and 4 paged lists from the survival, mystery and boss
 * arrays, paged by MAP_ETC_STATE. Difficulty lives in the static Difficult_Int: it is restored
 * from PlayerPrefs at Start, changed by SetDifficult and highlighted by SetDif. Launch handlers
 * write STAGE, DIFFICULT, MODE_TYPE or STAGE_ETC to PlayerPrefs before loading a loading scene,
 * which is how the choice is handed on.
 */
using UnityEngine;

public class Select_Script : MonoBehaviour {
	
	public UILabel Label_MapName;
	public UILabel Label_Difficult;
	public UISprite Sprite_MM_Img;
	public GameObject[] UI_ALL;
	public GameObject[] UIOB_MAP;
	/// <summary>
	/// Index into UI_ALL; 2, 3 and 4 also choose which list and arrow pair SetUI_Etc and
	/// Check_RL_BTN_ETC use.
	/// </summary>
	int MAP_STATE;
	/// <summary>
	/// Starts at the int default 0, so SetUI in Start shows map 0 and reads MapData_Manager[0].
	/// </summary>
	int MAPNUM;
	/// <summary>
	/// Static, so it keeps its value across scene loads; tostart copies it into DIFFICULT.
	/// </summary>
	public static int Difficult_Int;
	public UISprite[] Sprite_Dif;
	public UILabel Label_Dif;
	
	public UILabel[] Label_Upside_Etc;
	public GameObject[] UI_INVEN_SURVIVAL;
	public GameObject[] UI_INVEN_MIS;
	public GameObject[] UI_INVEN_BOSS;
	/// <summary>
	/// Current page within whichever of the three lists is open; the three lists share this one
	/// index.
	/// </summary>
	int MAP_ETC_STATE;
	public GameObject[] BTN_RIGHT_ETC;
	public GameObject[] BTN_LEFT_ETC;

	void Start () {
		MAP_STATE = 0;
		MAP_ETC_STATE = 0;
		CheckStageSet ();
		FrameManager.instance.SetFrame ();
		SetUI();
		SetDif ();
		
	}
	void Update () {
		// At the root, Escape returns to 3_Lobby; from any other panel it goes back to the root
		// and resets the page.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(MAP_STATE==0)
			{
				EffectManager.instance.AudioPlay (0);
				Application.LoadLevel("3_Lobby");
			}
			else
			{
				EffectManager.instance.AudioPlay (0);
				MAP_STATE = 0;
				MAP_ETC_STATE = 0;
				SetUI();
			}
		}
	}
	void CheckStageSet()
	{
		int LoadData_ = PlayerPrefs.GetInt ("STAGE");
		int LoadData_1 = PlayerPrefs.GetInt ("DIFFICULT");
		// Restores the last saved difficulty; 0 if none was ever saved.
		Difficult_Int = LoadData_1;
	}
	void SetDif()
	{
		for(int i=0 ; i < Sprite_Dif.Length ; i++)
		{
			
			Sprite_Dif[i].color = Color.white;		
			
		}
		// Every sprite is whitened first, so only the selected one stays green. Difficult_Int must
		// index Sprite_Dif. Values 0 to 4 set the label text and colour; any other value leaves
		// the label as it was.
		Sprite_Dif [Difficult_Int].color = Color.green;
		switch(Difficult_Int)
		{
		case 0:
			Label_Dif.text = DataTableManager.Instance.GetLanguageData (97);
			Label_Dif.color = Color.green;
			break;
		case 1:
			Label_Dif.text = DataTableManager.Instance.GetLanguageData (98);
			Label_Dif.color = Color.yellow;
			break;
		case 2:
			Label_Dif.text = DataTableManager.Instance.GetLanguageData (99);
			Label_Dif.color = Color.red;
			break;
		case 3:
			Label_Dif.text = DataTableManager.Instance.GetLanguageData (123);
			Label_Dif.color = Color.blue;
			break;
		case 4:
			Label_Dif.text = DataTableManager.Instance.GetLanguageData (124);
			Label_Dif.color = Color.magenta;
			break;
		}
	}	
	void SetUI () {
		for (int i=0; i < UIOB_MAP.Length; i++) {	
			UIOB_MAP[i].SetActive (false);
		}
		UIOB_MAP [MAPNUM].SetActive (true);
		
		Label_MapName.text = string.Empty + Map_Manager.instance.MapData_Manager [MAPNUM].MAPNAME;
		// The sprite name is built from a one-based index, for example MAPNUM 2 gives "MBG_3".
		Sprite_MM_Img.spriteName = "MBG_" + (MAPNUM + 1);
		
		for (int i=0; i < UI_ALL.Length; i++) {
			
			UI_ALL [i].SetActive (false);
			
		}
		// UI_ALL must hold an entry for every MAP_STATE value used.
		UI_ALL [MAP_STATE].SetActive (true);
		
	}
	void Check_RL_BTN_ETC()
	{
		switch(MAP_STATE)
		{
		case 2:
		{
			// Right arrow shows while the page is before the last; left shows when the page is
			// above 0 and the list has more than one page. With 3 pages, page 0 shows right only
			// and page 2 shows left only. Arrow slots 0, 1 and 2 belong to states 2, 3 and 4.
			if(MAP_ETC_STATE < UI_INVEN_SURVIVAL.Length -1)
			{
				BTN_RIGHT_ETC[0].SetActive(true);
			}
			else
			{
				BTN_RIGHT_ETC[0].SetActive(false);			
			}
			if(MAP_ETC_STATE>0)
			{
				if(UI_INVEN_SURVIVAL.Length > 1)
				{
					BTN_LEFT_ETC[0].SetActive(true);
				}
				else
				{
					BTN_LEFT_ETC[0].SetActive(false);		
				}	
			}
			else
			{
				BTN_LEFT_ETC[0].SetActive(false);
			}						
		}
			break;
		case 3:
		{
			if(MAP_ETC_STATE < UI_INVEN_MIS.Length -1)
			{
				BTN_RIGHT_ETC[1].SetActive(true);
			}
			else
			{
				BTN_RIGHT_ETC[1].SetActive(false);			
			}
			if(MAP_ETC_STATE>0)
			{
				if(UI_INVEN_MIS.Length > 1)
				{
					BTN_LEFT_ETC[1].SetActive(true);
				}
				else
				{
					BTN_LEFT_ETC[1].SetActive(false);		
				}	
			}
			else
			{
				BTN_LEFT_ETC[1].SetActive(false);
			}				
		}
			break;
		case 4:
		{
			if(MAP_ETC_STATE < UI_INVEN_BOSS.Length - 1)
			{
				BTN_RIGHT_ETC[2].SetActive(true);
			}
			else
			{
				BTN_RIGHT_ETC[2].SetActive(false);			
			}
			if(MAP_ETC_STATE>0)
			{
				if(UI_INVEN_BOSS.Length > 1)
				{
					BTN_LEFT_ETC[2].SetActive(true);
				}
				else
				{
					BTN_LEFT_ETC[2].SetActive(false);		
				}	
			}
			else
			{
				BTN_LEFT_ETC[2].SetActive(false);
			}						
		}
			break;
		}	
	}
	
	void SetUI_Etc()
	{
		switch(MAP_STATE)
		{
		case 2:
			for(int i=0; i<UI_INVEN_SURVIVAL.Length; i++)
			{
				UI_INVEN_SURVIVAL[i].SetActive(false);
			}
			UI_INVEN_SURVIVAL[MAP_ETC_STATE].SetActive(true);
			// Page counter, one-based: page index 1 of 4 gives "... 2/4".
			Label_Upside_Etc[0].text = DataTableManager.Instance.GetLanguageData(121) + " " + (MAP_ETC_STATE +1) + "/" + UI_INVEN_SURVIVAL.Length;	
			break;
		case 3:
			for(int i=0; i<UI_INVEN_MIS.Length; i++)
			{
				UI_INVEN_MIS[i].SetActive(false);
			}
			UI_INVEN_MIS[MAP_ETC_STATE].SetActive(true);
			Label_Upside_Etc[1].text = DataTableManager.Instance.GetLanguageData(46) + " " + (MAP_ETC_STATE+1) + "/" +UI_INVEN_MIS.Length;	
			break;
		case 4:
			for(int i=0; i<UI_INVEN_BOSS.Length; i++)
			{
				UI_INVEN_BOSS[i].SetActive(false);
			}
			UI_INVEN_BOSS[MAP_ETC_STATE].SetActive(true);
			Label_Upside_Etc[2].text = DataTableManager.Instance.GetLanguageData(172) + " " + (MAP_ETC_STATE +1) + "/" + UI_INVEN_BOSS.Length;	
			break;
		}
		
		
		// Arrows are recomputed after every page change so they match the new index.
		Check_RL_BTN_ETC();
	}
	
	void s_survival () {
		MAP_STATE = 2;
		SetUI ();
		// SetUI_Etc keeps the current page index; only tox and Escape reset it to 0.
		SetUI_Etc ();
	}
	void s_mystery () {
		MAP_STATE = 3;
		SetUI ();
		SetUI_Etc ();
	}
	void s_boss () {
		MAP_STATE = 4;
		SetUI ();
		SetUI_Etc ();
	}
	
	void s_worldmap (int mapnum_) {
		MAP_STATE = 1;
		// MAPNUM is set before SetUI so the shown map panel, name and image agree.
		MAPNUM = mapnum_;
		SetUI ();
	}
	
	void SetDifficult(int s_diff)
	{
		Difficult_Int = s_diff;
		SetDif();
		// Only the shown highlight changes here; PlayerPrefs DIFFICULT is written later by
		// tostart.
		SetUI ();
	}
	
	void tostart (int stagenum) {
		
		EffectManager.instance.AudioPlay (0);
		
		Debug.Log ("STAGE = " + stagenum);
		// Hands the stage, difficulty and MODE_TYPE 0 over through PlayerPrefs before the loading
		// scene starts.
		PlayerPrefs.SetInt ("STAGE", stagenum);
		PlayerPrefs.SetInt ("DIFFICULT", Difficult_Int);
		PlayerPrefs.SetInt ("MODE_TYPE", 0);
		Application.LoadLevel ("8_Loading_togame");
	}
	
	void tox () {
		MAP_STATE = 0;
		MAP_ETC_STATE = 0;
		SetUI ();
	}
	
	void play_survival (int surnum_) {
		
		EffectManager.instance.AudioPlay (0);
		
		Debug.Log ("EXPLORE = " + surnum_);
		// Writes MODE_TYPE 2 with the chosen STAGE_ETC, then loads 14_Loading_togame_explore.
		PlayerPrefs.SetInt ("MODE_TYPE", 2);
		PlayerPrefs.SetInt ("STAGE_ETC", surnum_);
		Application.LoadLevel ("14_Loading_togame_explore");
	}
	void play_mis (int misnum_) {
		
		EffectManager.instance.AudioPlay (0);
		
		Debug.Log ("SURVIVAL = " + misnum_);
		// Writes MODE_TYPE 1 with the chosen STAGE_ETC, then loads 13_Loading_togame_survival.
		PlayerPrefs.SetInt ("MODE_TYPE", 1);
		PlayerPrefs.SetInt ("STAGE_ETC", misnum_);
		Application.LoadLevel ("13_Loading_togame_survival");
	}
	void play_boss_1 (int diffi) {
		// Needs at least one key and spends one from the in-memory game data before launching boss
		// 0 at the given difficulty; with no keys nothing happens, not even the click sound.
		if (DataManager.Instance.gameData.key >= 1) {
			DataManager.Instance.gameData.key--;
			EffectManager.instance.AudioPlay (0);
			Debug.Log ("Bossmode = 0");
			PlayerPrefs.SetInt ("MODE_TYPE", 3);
			PlayerPrefs.SetInt ("STAGE_ETC", 0);
			PlayerPrefs.SetInt ("DIFFICULT", diffi);
			Application.LoadLevel ("15_Loading_togame_bossraid");
		} else {
		}
	}
	
	void play_boss (int bossnum_) {
		
		EffectManager.instance.AudioPlay (0);
		
		Debug.Log ("Bossmode = " + bossnum_);
		// Unlike play_boss_1, this checks no key and leaves DIFFICULT unchanged.
		PlayerPrefs.SetInt ("MODE_TYPE", 3);
		PlayerPrefs.SetInt ("STAGE_ETC", bossnum_);
		Application.LoadLevel ("15_Loading_togame_bossraid");
	}
	
	void toright_etc()
	{
		// Moves one page, then redraws the list, counter and arrows.
		MAP_ETC_STATE++;
		SetUI_Etc ();
	}
	void toleft_etc()
	{
		MAP_ETC_STATE--;
		SetUI_Etc ();
	}		
}
