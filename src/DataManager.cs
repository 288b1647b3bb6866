/*
 * Keeps the whole save state in one serializable GameData object on a scene-persistent singleton,
 * and moves it between memory, encrypted PlayerPrefs and a Play Games cloud snapshot. Start loads
 * an existing save or, on a first run in ThisScene, seeds starter items, a player name and a
 * language index, saves, and then writes default options as plain PlayerPrefs. SaveData, LoadData
 * and the cloud methods all go through PlayerPrefsPro2, whose secret must be set by Init in Awake
 * before any of them run. Lobby scripts read gameData directly through
 * Singleton<DataManager>.Instance.
 */
using UnityEngine;

//// 무기인벤토리 데이터
// 무기번호, 무기레벨, 무기 승급목록, , 

// 무기는 누적된다.

[System.Serializable]
public class WeaponInvenData_{
	/// <summary>
	/// Start sets this to 1 in slot 0 of each of the four weapon inventories, and Lobby_Information
	/// reads slot 0 of WeaponInven_1 together with Lv.
	/// </summary>
	public int WeaponNum; 
	public int Lv;
	public int Grade;
}

//룬 계산
// 룬의 고정종류
// 1. 동작속도
// 2. 움직임
// 3. 추가 데미지
// 4. 쿨타임
// 

// 룬의 랜덤속성
// 1. 데미지
// 2. 공격속도
// 3. 공격력
// 4. 치명타타율
// 5. 치명타 데미지
// 6. 활성 스킬
// 7. 패시브 스킬
// 8. 생존력
// 9. 이로교
// 10. 강화 스킬
// 11. 신기술
// 12. 재생력
// 13. 자원보너스
// 14. 도전

[System.Serializable]
public class RuneData_
{
	public int RuneNum;
	public int Lv;
	public int Grade;
	public int Rare;
	public int Type;
	public int Ability;
	
	public int Type_1;
	public int Type_2;
	public int Type_3;
	public int Type_4;
	
	public int Ability_1;
	public int Ability_2;
	public int Ability_3;
	public int Ability_4;
}

/// <summary>
/// Lobby scripts reach this component as Singleton&lt;DataManager&gt;.Instance, so one instance
/// should exist in the starting scene or the singleton helper will create a bare one.
/// </summary>
public class DataManager : Singleton<DataManager> {
	// 전체 유저 정보
		// ------------------------

	[System.Serializable]
	public class GameData {

		// USER 정보
		public string UserName;
		/// <summary>
		/// GameData is serialized to JSON and encrypted as a single PlayerPrefs entry, so every
		/// public field here is saved and loaded together.
		/// </summary>
		public string playerName;
		public int playerLevel;
		public double playerExp;

		// 전체 진행정보
		public int Infor_PlayTime;
		public int Infor_KillMonster;
		public int Infor_GetWeapons;
		public int Infro_HeadShot;
		
		// 재화 정보
		public double gold;
		public double gem;
		public double key;
		public double gold_key;
		public double block_gray;
		public double block_gold;
		public double break_block1;
		public double break_block2;

		public int PotionHave;
		public int WeaponEquip;

		public int Maxstageclear;
		public int Maxstageclear_normal;
		public int Maxstageclear_hard;
		public int Maxstageclear_hell;
		public int Maxstageclear_firehell;

		// 각종 재화 정보
		public int[] scroll = new int[6];
		public int[] material = new int[100];
		public int[] skin_soul = new int[100];
		public int[] SelectedSkin = new int[6];
		
		// 다중배열
		// 무기 인벤정보
		public WeaponInvenData_[] WeaponInven_1 = new WeaponInvenData_[100];
		public WeaponInvenData_[] WeaponInven_2 = new WeaponInvenData_[100];
		public WeaponInvenData_[] WeaponInven_3 = new WeaponInvenData_[100];
		public WeaponInvenData_[] WeaponInven_4 = new WeaponInvenData_[100];
		// 무기 보유
		public bool[] Weapon1_Index = new bool[200];
		public bool[] Weapon2_Index = new bool[200];
		public bool[] Weapon3_Index = new bool[200];
		public bool[] Weapon4_Index = new bool[200];


		// 스킨 데이터
		public bool[] SkinHave_1 = new bool[100];
		public int[] SkinLv_1 = new int[100];
		public bool[] SkinHave_2= new bool[100];
		public int[] SkinLv_2= new int[100];
		public bool[] SkinHave_3= new bool[100];
		public int[] SkinLv_3= new int[100];
		public bool[] SkinHave_4= new bool[100];
		public int[] SkinLv_4= new int[100];
		public bool[] SkinHave_5= new bool[100];
		public int[] SkinLv_5= new int[100];
		
		// 강화데이터
		public int[] UpgradeLv = new int[100];
		// 유산 보유목록
		public int[] RelicsHave = new int[100];
		public int[] RelicsLv = new int[100];
		// 아머 강화 단계
		public int[] ArmorLv = new int[10];
		public int[] SkillEquip = new int[3];
		public int[] RelicsEquip = new int[3];

		//스테이지 진행 상황
		public int[] stageClear = new int[1000];
	}

	/// <summary>
	/// Loading replaces this reference with a new object, so other code should read
	/// Instance.gameData each time rather than keep an earlier reference.
	/// </summary>
	public GameData gameData = new GameData ();

	/// <summary>
	/// First-run defaults are applied only when the loaded scene's name equals this value.
	/// </summary>
	public string ThisScene;
	string UserID;
	public bool TestMode;
	void Awake()
	{
		// Init must run before any PlayerPrefsPro2 encrypt or decrypt call, and Awake runs before
		// Start, so the load in Start already has the key.
		PlayerPrefsPro2.Init ("YOUR_PREFS_SECRET");
		DontDestroyOnLoad(this);
	}

	void Start()
	{
		// The logical key "gameData" is hashed inside PlayerPrefsPro2, so it must match the key
		// used by SaveData.
		if(PlayerPrefsPro2.HasKey("gameData"))
		{
			Debug.Log("Data Load : 기존데이터");
			gameData = PlayerPrefsPro2.GetClass<GameData> ("gameData");
		}
		else
		{
			// With no save and a different scene, gameData keeps only its field initializers and
			// nothing is written.
			if(Application.loadedLevelName == ThisScene)
			{
				// 데이터 초기화
				// 기본무기 지급
				gameData.WeaponInven_1[0].WeaponNum = 1;
				// Every inventory gets weapon 1 in slot 0 as the starting weapon.
				gameData.WeaponInven_2[0].WeaponNum = 1;
				gameData.WeaponInven_3[0].WeaponNum = 1;
				gameData.WeaponInven_4[0].WeaponNum = 1;
				// 기본스킨 착용 0번 기본스킨
				gameData.SelectedSkin = new int[6];
				// All six selected-skin slots point at skin 0, which is marked as owned in each of
				// the five skin sets below.
				for(int a =0;a<6;a++)
				{
					gameData.SelectedSkin[a] =0;
				}
				gameData.SkinHave_1[0] = true;
				gameData.SkinHave_2[0] = true;
				gameData.SkinHave_3[0] = true;
				gameData.SkinHave_4[0] = true;
				gameData.SkinHave_5[0] = true;
				//기본포션 2개 지급
				gameData.PotionHave = 2;
				gameData.material = new int[100];

				// The name and the language are set before SaveData, so the first save already
				// contains the player name.
				gameData.playerName = CheckID();
				CheckLanguage();
				SaveData();
				Debug.Log("NotFound : gameData Key");
				Debug.Log("Data Create : 데이터 생성");
				// 옵션설정 초기화
				PlayerPrefs.SetFloat("Sensity",0.5f);
				// Option settings are plain PlayerPrefs outside gameData, so they are neither
				// encrypted nor included in cloud saves.
				PlayerPrefs.SetInt("autofire",1);
				PlayerPrefs.SetInt("QUALITY",1);
				PlayerPrefs.SetInt("QUALITY2",1);
				PlayerPrefs.SetInt("QUALITY3",0);
				PlayerPrefs.SetInt("bgmoff",0);
				PlayerPrefs.SetInt("EFFECT_",0);

			}
		}
	}

	/// <summary>
	/// Maps the system language name to an index from 0 to 9, and any language not listed falls
	/// back to 0, the same as English; for example, German stores 9 under "Language".
	/// </summary>
	void CheckLanguage()
	{
		int GetNum = 0;
		string ThisLanguage = Application.systemLanguage.ToString();
		if(ThisLanguage == "English")
		{
			GetNum = 0;
		}
		else if(ThisLanguage == "Korean")
		{
			GetNum = 1;
		}
		else if(ThisLanguage == "Japanese")
		{
			GetNum = 2;
		}
		else if(ThisLanguage == "Chinese")
		{
			GetNum = 3;
		}
		else if(ThisLanguage == "Thai")
		{
			GetNum = 4;
		}
		else if(ThisLanguage == "Indonesian")
		{
			GetNum = 5;
		}
		else if(ThisLanguage == "Russian")
		{
			GetNum = 6;
		}
		else if(ThisLanguage == "Vietnamese")
		{
			GetNum = 7;
		}
		else if(ThisLanguage == "Portuguese")
		{
			GetNum = 8;
		}
		else if(ThisLanguage == "German")
		{
			GetNum = 9;
		}
		else GetNum = 0;

		PlayerPrefs.SetInt("Language", GetNum);
		Debug.Log(Application.systemLanguage);
	}
	
	/// <summary>
	/// Reuses a stored USERID; otherwise it builds one from the first six characters of the device
	/// identifier plus "Player" and stores it, so the name stays the same on later first runs.
	/// </summary>
	string CheckID()
	{
		if(PlayerPrefs.GetString("USERID") == string.Empty)
		{
			UserID = SystemInfo.deviceUniqueIdentifier.Substring(0,6)+"Player";
			PlayerPrefs.SetString("USERID",UserID);
		}
		else
		{
			UserID = PlayerPrefs.GetString("USERID");
		}
		return UserID;
	}




	/// <summary>
	/// Does nothing unless the user is signed in; otherwise it encrypts the current in-memory
	/// gameData to Base64, sends its UTF-8 bytes as the snapshot, and lets the LastKnownGood policy
	/// resolve conflicts.
	/// </summary>
	public void SaveData_Cloud()
	{

		if(Prime31.PlayGameServices.isSignedIn())
		{
			string GetData_ = PlayerPrefsPro2.GetStringData ("gameData",gameData);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(GetData_);
			
			Prime31.PlayGameServices.saveSnapshot("USERDATA_PZW",true,bytes,"USERDATA_01",Prime31.GPGSnapshotConflictPolicy.LastKnownGood);
			
		}
	}




	/// <summary>
	/// Expects the Base64 text produced by GetStringData under the same secret; an empty string
	/// changes nothing, and on success the decoded data replaces gameData and is saved locally.
	/// </summary>
	public void LoadData_Cloud(string intostringd_)
	{
		if(intostringd_ != string.Empty)
		{
			gameData = PlayerPrefsPro2.GetClass_String<GameData>("gameData",intostringd_);
			Singleton<DataManager>.Instance.SaveData();
			
		}
		else
		{

		}
	}

	public void SaveData()
	{
		PlayerPrefsPro2.SetClass ("gameData",gameData);
	}

	/// <summary>
	/// When no save exists, gameData is left as it is and only a log line is written.
	/// </summary>
	public void LoadData()
	{
		if(PlayerPrefsPro2.HasKey("gameData"))
		{
			gameData = PlayerPrefsPro2.GetClass<GameData> ("gameData");
		}
		else
		{
			Debug.Log("NotFound : gameData Key");
		}
	}


	void OnGUI()
	{
		// In TestMode, Delete wipes every PlayerPrefs entry, including options and USERID, while
		// the in-memory gameData stays until the next save; the second button saves it straight
		// away.
		if(TestMode)
		{
			if(GUI.Button(new Rect(Screen.width/2,0,100,100),"Delete"))
			{
				PlayerPrefsPro2.DeleteAll();
				DebugManager.instance.GetData( "Data Delete");
			}
			if(GUI.Button(new Rect(0,0,100,100),"save"))
			{
				SaveData();
				DebugManager.instance.GetData( "Data Save");
			}
		}
	}
}
