/*
 * Counts seconds from Start, fills the progress slider, and loads NextScene once Time_Next seconds
 * have passed.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	private float streamtime;
	public int Time_Next;

	public string NextScene;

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
			Application.LoadLevel(NextScene);
			boolscene = false;
		}

		// At Time_Next 4, two seconds gives 0.5; the value is not clamped after loading begins.
		persent_bar.value = streamtime/Time_Next;

	}
}
