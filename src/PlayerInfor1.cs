/*
 * Fills a player-info panel each time it is enabled, from the experience stored in DataManager.
 * LV_Manager turns that experience into a level and the progress within it, which feed the level
 * label, the exp text and the slider. The level is written back to the game data and, when SaveLv
 * is set, persisted. The name comes from the game data, or else from the signed-in profile, which
 * is saved, or else a placeholder. INLOBBY adds a rank sprite chosen from the level.
 */
using UnityEngine;

public class PlayerInfor1 : MonoBehaviour {

	public bool INLOBBY;
	public bool SaveLv;
	public string UserName_String;
	public UILabel PlayerLv;
	public UILabel PlayerExp;
	public UILabel PlayerName;

	public UISlider ExpBar;
	
	/// <summary>
	/// Level computed by SetUI_INFOR and read by SetRankSprite and CheckGPC, so those run only
	/// after it is set.
	/// </summary>
	int int_lv;
	
	public UISprite Sprite_Rank;
	
	public void SetUI_INFOR()
	{
		double LoadExp = DataManager.Instance.gameData.playerExp;
		
		int_lv = LV_Manager.instance.lv_Cal (LoadExp);	
		
		float expbar_float = 0;
		
		// Below level 30 the bar shows progress: now_exp 50 of now_max_exp 200 gives 0.25 and
		// "(50/200)". Level 30 and above gets an empty bar and "(MAX LV)".
		if (int_lv < 30) 
		{
			double now_max_exp = LV_Manager.instance.now_max_exp_cal (int_lv);
			
			double now_exp = LV_Manager.instance.now_exp_cal (LoadExp, int_lv);
			
			expbar_float = (float)now_exp / (float)now_max_exp;
			
			PlayerExp.text = "(" + now_exp + "/" + now_max_exp + ")";
		}
		else
		{
			expbar_float = 0;		
			PlayerExp.text = "(MAX LV)";
		}
		
		ExpBar.value = expbar_float;
		
		PlayerLv.text = string.Empty + int_lv;
		
		DataManager.Instance.gameData.playerLevel = int_lv;
		
		// The level is assigned again after LoadData so the freshly loaded data carries it into
		// SaveData.
		if (SaveLv) 
		{
			DataManager.Instance.LoadData();
			DataManager.Instance.gameData.playerLevel = int_lv;
			DataManager.Instance.SaveData();
		}
		
		// Only an empty string goes to CheckGPC; a null name takes the else branch, where null +
		// "" yields "".
		if (DataManager.Instance.gameData.UserName == string.Empty) 
		{
			CheckGPC ();	
		} 
		else 
		{
			UserName_String = DataManager.Instance.gameData.UserName + string.Empty;
		}
		
		PlayerName.text = string.Empty + UserName_String;
		
		
		if (INLOBBY) 
		{
			SetRankSprite();	
		}
	}
	
	/// <summary>
	/// Examples of the level bands: 0 or 1 gives rank_01, 2 gives rank_02, then each band covers
	/// two levels, except 13 to 16, which gives rank_08. So level 15 gives rank_08, and anything
	/// above 28 gives rank_015.
	/// </summary>
	void SetRankSprite()
	{
		if (int_lv <= 1) 
		{
			Sprite_Rank.spriteName = "rank_01";
			
		} 
		else if (int_lv > 1 && int_lv <= 2) 
		{
			Sprite_Rank.spriteName = "rank_02";
			
		} 
		else if (int_lv > 2 && int_lv <= 4) 
		{
			Sprite_Rank.spriteName = "rank_03";
			
		} 
		else if (int_lv > 4 && int_lv <= 6) 
		{
			Sprite_Rank.spriteName = "rank_04";
			
		} 
		else if (int_lv > 6 && int_lv <= 8) 
		{
			Sprite_Rank.spriteName = "rank_05";
			
		} 
		else if (int_lv > 8 && int_lv <= 10) 
		{
			Sprite_Rank.spriteName = "rank_06";
			
		} 
		else if (int_lv > 10 && int_lv <= 12) 
		{
			Sprite_Rank.spriteName = "rank_07";
			
		}         
		else if (int_lv > 12 && int_lv <= 16) 
		{
			Sprite_Rank.spriteName = "rank_08";
			
		} 
		else if (int_lv > 16 && int_lv <= 18) 
		{
			Sprite_Rank.spriteName = "rank_09";
			
		} 
		else if (int_lv > 18 && int_lv <= 20) 
		{
			Sprite_Rank.spriteName = "rank_010";
			
		} 
		else if (int_lv > 20 && int_lv <= 22) 
		{
			Sprite_Rank.spriteName = "rank_011";
			
		} 
		else if (int_lv > 22 && int_lv <= 24) 
		{
			Sprite_Rank.spriteName = "rank_012";
			
		} 
		else if (int_lv > 24 && int_lv <= 26) 
		{
			Sprite_Rank.spriteName = "rank_013";
			
		} 
		else if (int_lv > 26 && int_lv <= 28) 
		{
			Sprite_Rank.spriteName = "rank_014";
			
		} 
		else if (int_lv > 28) 
		{
			Sprite_Rank.spriteName = "rank_015";
			
		}		
	}
	
	
	/// <summary>
	/// When signed in, it reloads the saved data, stores the level and profile name, and saves, so
	/// later calls find a name and skip this step. Otherwise "PLAYER00" is only shown, not stored.
	/// </summary>
	void CheckGPC()
	{
		if (Prime31.PlayGameServices.isSignedIn ()) 
		{
			Prime31.GPGPlayerInfo playerinfo = Prime31.PlayGameServices.getLocalPlayerInfo();
			
			DataManager.Instance.LoadData ();
			DataManager.Instance.gameData.playerLevel = int_lv;
			DataManager.Instance.gameData.UserName = playerinfo.name;
			DataManager.Instance.SaveData ();
			
			UserName_String = playerinfo.name;
			
		} else {
			UserName_String = "PLAYER00";
		}		
	}	

	/// <summary>
	/// Recomputes the panel every time the object becomes active.
	/// </summary>
	void OnEnable()
	{
		SetUI_INFOR ();
	}
	
	// Use this for initialization
	void Start () {
	
	}
}
