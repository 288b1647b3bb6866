/*
 * Plays one clip picked at random from ClipAudio on the attached AudioSource, muted when the
 * stored "bgmoff" preference is 1; instance holds the last one awakened.
 */
using UnityEngine;

public class BGM_GAME : MonoBehaviour {
	
	AudioSource thisaudio;

	public static BGM_GAME instance;

	public AudioClip[] ClipAudio;

	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		thisaudio = GetComponent<AudioSource>();
		// The integer Random.Range excludes its maximum, so the index runs from 0 to Length-1.
		thisaudio.clip = ClipAudio[Random.Range(0,ClipAudio.Length)];
		SetBgm_Ingame();
		thisaudio.Play();
	}

	public void SetBgm_Ingame()
	{
		switch(PlayerPrefs.GetInt("bgmoff")){
		case 0:
			thisaudio.mute = false;
			break;
		case 1:
			thisaudio.mute = true;
			break;
		}
	}

	public void OFFBGM()
	{
		thisaudio.mute = true;
	}
}
