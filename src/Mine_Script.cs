/*
 * Drives a mining screen from the shared MineManager state. Update redraws labels and buttons
 * every frame. tostart and touch_mine act on the running mine, GetGem banks the collected gems
 * into saved game data, and tolobby leaves the scene. Mine_Active decides which of the start or
 * collect buttons shows and whether taps do anything.
 */
using UnityEngine;

public class Mine_Script : MonoBehaviour {
	public GameObject BTN_START;
	public GameObject BTN_GETGEM;
	
	public UILabel LABEL_GETGEM;
	public UILabel LABEL_REGENGEM;
	public UILabel LABEL_MAXGEM;

	public Animator MinerAni;
	public GameObject[] POS_EF;
	public GameObject EF_HIT;


	void Start()
	{
		FrameManager.instance.SetFrame();

		// Restarts the miner animation when the mine is already active on load, so the scene
		// matches the stored state.
		if(MineManager.Instance.Mine_Active == true)
			MinerAni.SetTrigger("Start_Mine");
	}
	
	// Update is called once per frame
	void Update()
	{
		SetUI();
	}

	
	
	void tostart()
	{
		MineManager.Instance.Mine_Active = true;
		MinerAni.SetTrigger("Start_Mine");
	}	

	void GetGem()
	{
		// A zero count does nothing, so the mine stays active and no save or sound happens.
		if(MineManager.Instance.GetGem > 0)
		{
			Singleton<DataManager>.Instance.LoadData();
			MineManager.Instance.Mine_Active = false;
			
			if(MineManager.Instance.GetGem < 100)
			{
				Singleton<DataManager>.Instance.gameData.gem += MineManager.Instance.GetGem;
				string noticeStr ="+" + MineManager.Instance.GetGem + DataTableManager.Instance.GetLanguageData(21);
				EffectManager.instance.SystemMessage(noticeStr,1);
			}
			
			Singleton<DataManager>.Instance.SaveData();
			
			// Clears both the in-memory count and the MineGem pref, so the collected amount is not
			// kept anywhere.
			MineManager.Instance.GetGem = 0;
			PlayerPrefs.SetInt("MineGem",0);

			if(PlayerPrefs.GetInt("FirstMineGet")==0)
			{
				PlayerPrefs.SetInt("FirstMineGet",1);
			}


			MinerAni.SetTrigger("End_Mine");

			EffectManager.instance.AudioPlay(1);
		}
	}

	void SetUI()
	{

		// Red marks a full counter, e.g. GetGem 50 with MaxGetGem 50.
		if(MineManager.Instance.MaxGetGem == MineManager.Instance.GetGem)
			LABEL_GETGEM.color = Color.red;
		else
			LABEL_GETGEM.color = Color.white;
			
		// The int casts drop fractions, e.g. 3.7 and 10.0 show as "3 / 10s".
		LABEL_REGENGEM.text = "" + (int)MineManager.Instance.StreamInterval+" / " + (int)MineManager.Instance.GetInterval + "s";


		LABEL_MAXGEM.text = "Max(" + MineManager.Instance.MaxGetGem + ")";

		if(MineManager.Instance.Mine_Active)
		{
			BTN_START.SetActive(false);
			BTN_GETGEM.SetActive(true);
			LABEL_GETGEM.text = ""+MineManager.Instance.GetGem ;
		}
		else
		{
			BTN_START.SetActive(true);
			BTN_GETGEM.SetActive(false);
		}
		
	}
	
	void tolobby()
	{
		Application.LoadLevel("3_Lobby");
	}
	
	void touch_mine()
	{
		if(MineManager.Instance.Mine_Active)
		{
			EffectManager.instance.AudioPlay(6);
			MineManager.Instance.TouchMine();
			// Random.Range with int bounds excludes the maximum, so the index runs from 0 to
			// POS_EF.Length - 1.
			int rnd= Random.Range(0,POS_EF.Length);
			Instantiate(EF_HIT,POS_EF[rnd].transform.position,transform.rotation);
		}
	}
}
