using UnityEngine;

public class loading_togame_etc : MonoBehaviour {
//	loading 다음 씬(인게임, 인게임모드)정해주기.
	private float streamtime;
	public int Time_Next;
	
	public string[] NextScene;
	
	bool boolscene;
	
	public UISlider persent_bar;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("bgm",0);
		streamtime = 0;
		boolscene = true;
	}
	
	// Update is called once per frame
	void Update () {
		streamtime += Time.deltaTime;
		
		if(streamtime >= Time_Next && boolscene)
		{
			SetSceneName();
			boolscene = false;
		}
		
		persent_bar.value = streamtime/Time_Next;
		
	}

	void SetSceneName()
	{
		int GetData = PlayerPrefs.GetInt("STAGE_ETC");
			Application.LoadLevel(NextScene[GetData]);
	}

}
