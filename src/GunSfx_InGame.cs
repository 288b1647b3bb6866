/*
 * Plays gunfire sounds from a static instance set in Start, choosing one of four clip arrays by
 * weapon type and a clip within it by weapon number.
 */
using UnityEngine;

public class GunSfx_InGame : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		ThisAudio = GetComponent<AudioSource>();
		instance = this;
		
		
	}
	
	[HideInInspector] public AudioSource ThisAudio;
	
	public static GunSfx_InGame instance;
	
	public AudioClip[] GunFire_1_SFX;
	public AudioClip[] GunFire_2_SFX;
	public AudioClip[] GunFire_3_SFX;
	public AudioClip[] GunFire_4_SFX;
	
	public void AudioPlay_Gunfire(int weapon_type_ , int weapon_num_)
	{
		// Muted unless EFFECT_ is 0, the value GetInt returns for an unsaved key.
		if(PlayerPrefs.GetInt("EFFECT_") == 0)
		{
			
			
			// Types outside 0 to 3 fall through the switch and play nothing.
			switch(weapon_type_)
			{
				case 0:
					
					ThisAudio.PlayOneShot(GunFire_1_SFX[weapon_num_]);
					break;
					
				case 1:
					ThisAudio.PlayOneShot(GunFire_2_SFX[weapon_num_]);
					break;
					
				case 2:
					ThisAudio.PlayOneShot(GunFire_3_SFX[weapon_num_]);
					break;
					
				case 3:
					ThisAudio.PlayOneShot(GunFire_4_SFX[weapon_num_]);
					break;
					
			}
		}
	}
}
