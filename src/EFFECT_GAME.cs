/*
 * On wake, mutes this object's AudioSource unless the EFFECT_ preference is 0.
 */
using UnityEngine;

public class EFFECT_GAME : MonoBehaviour {
	
	AudioSource thisaudio;

	// Use this for initialization
	void Awake () {
		thisaudio = GetComponent<AudioSource>();

		if(PlayerPrefs.GetInt("EFFECT_") == 0){
			thisaudio.mute = false;
		}else{
			thisaudio.mute = true;
		}

	}

}
