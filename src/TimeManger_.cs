/*
 * Counts play time in seconds: StartTimeCheck resumes from the saved Infor_PlayTime, Update adds
 * each frame's time while counting, and StopTimeCheck saves the total and resets.
 */
using UnityEngine;

public class TimeManger_ : MonoBehaviour
{
	public static TimeManger_ instance;

	private bool Streaming_Time;

	public float Streaming_Time_Float;

	private void Awake()
	{
		TimeManger_.instance = this;
		this.Streaming_Time = false;
		this.Streaming_Time_Float = 0f;
	}

	public void StartTimeCheck()
	{
		this.Streaming_Time_Float = Singleton<DataManager>.Instance.gameData.Infor_PlayTime;
		this.Streaming_Time = true;
	}

	public void StopTimeCheck()
	{
		// The int cast truncates, so 12.9 seconds saves as 12, and the fraction is dropped on each
		// stop.
		Singleton<DataManager>.Instance.gameData.Infor_PlayTime = (int)this.Streaming_Time_Float;
		Singleton<DataManager>.Instance.SaveData();
		this.Streaming_Time = false;
		this.Streaming_Time_Float = 0f;
	}

	private void Update()
	{
		if (this.Streaming_Time)
		{
			this.Streaming_Time_Float += Time.deltaTime;
		}
	}
}
