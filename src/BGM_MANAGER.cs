/*
 * Keeps one background-music source alive across scene loads, then plays or mutes it according to
 * the saved "bgm" and "bgmoff" preferences.
 */
using UnityEngine;

public class BGM_MANAGER : MonoBehaviour
{
public AudioSource thisaudio;
public static BGM_MANAGER instance;
	
void Start ()
{
		 DontDestroyOnLoad(this);
		instance = this;
				// Resets mode to 0, so the startup SetBgm call always takes the "bgmoff" branch.
				PlayerPrefs.SetInt("bgm",0);
				SetBgm();
}

		public void SetBgm()
		{
		switch (PlayerPrefs.GetInt("bgm"))
						{
				case 0:
					if(PlayerPrefs.GetInt("bgmoff")==0)
							{
							thisaudio.Play();
							thisaudio.mute = false;
							}else{
							thisaudio.mute = true;}
				break;
	
		case 1:
				thisaudio.Play();
				thisaudio.mute = true;		
				break;
			}

		}
}
