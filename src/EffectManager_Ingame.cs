/*
 * Holds scene-wide effect prefabs and sound clips behind a static instance set in Start, so other
 * scripts index its arrays; AudioPlay plays one clip by index.
 */
using UnityEngine;



public class EffectManager_Ingame : MonoBehaviour {
	
	
	public static EffectManager_Ingame instance;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public void AudioPlay(int AN)
	{
		// Sound plays only while EFFECT_ is 0, which is also what GetInt returns when the key was
		// never saved.
		if(PlayerPrefs.GetInt("EFFECT_") == 0)
			GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
	}
	
	public AudioClip[] AudioSound_;
	public GameObject[] ObjectInGame;
	public GameObject[] EffectText;
	public GameObject[] EF_Ingame;
	public GameObject[] Object_Item;
}
