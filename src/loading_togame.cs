/*
 * Counts seconds like the plain loader, and after Time_Next seconds picks the next scene from the
 * STAGE PlayerPrefs value in blocks of ten stages.
 */
using UnityEngine;

public class loading_togame : MonoBehaviour {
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
		// Stage 10 or less, including 0 when STAGE is unset, picks NextScene[0]; 15 picks [1];
		// 41–50 picks [4], so the array needs five entries.
		int GetData = PlayerPrefs.GetInt("STAGE");
		string Cul = string.Empty;
		if(GetData <=10)
		{
			Cul = NextScene[0];
		}
		else
		{
			if( GetData>10 && GetData<=20 )
			{
				Cul = NextScene[1];
			}
			else if( GetData>20 && GetData<=30 )
			{
				Cul = NextScene[2];
			}
			else if( GetData>30 && GetData<=40 )
			{
				Cul = NextScene[3];
			}
			else if( GetData>40 && GetData<=50 )
			{
				Cul = NextScene[4];
			}
		}
		Application.LoadLevel(Cul);
	}
}
