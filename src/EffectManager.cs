/*
 * Persistent singleton that plays sound effects and spawns system-message prefabs. After each
 * message, a 1.5-second coroutine keeps the gate closed.
 */
using UnityEngine;
using System.Collections;



public class EffectManager : MonoBehaviour {
	public static EffectManager instance;
	public AudioClip[] AudioSound_;
	public GameObject[] SystemMessageOb;
	private bool MSGING;
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(this);
		instance = this;
		MSGING = false;
	}
	public void SystemMessage(string S_M_String, int colornum)
	{
		// A call made while the gate is closed is dropped, not queued.
		if(!MSGING)
		{
			GameObject S_M_Text = (GameObject)Instantiate(SystemMessageOb[colornum]);
			S_M_Text.SendMessage("SetLabelMessage", S_M_String);
			this.StartCoroutine("WaitMsgTime");
		}
		
	}
	
	IEnumerator WaitMsgTime()
	{
		MSGING = true;
		yield return new WaitForSeconds(1.5f);
		MSGING = false;
	}
	
	public void AudioPlay(int AN)
	{
		// Plays only when the saved "EFFECT_" value is 0, which is also what GetInt returns when
		// the key is unset.
		if(PlayerPrefs.GetInt("EFFECT_") == 0)
			GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
		
	}
}
