/*
 * On scene start, writes 1 for TOGAME or 0 for TOLOBBY to the "bgm" PlayerPrefs key, then asks
 * BGM_MANAGER to apply it.
 */
using UnityEngine;

public class BGM_SET : MonoBehaviour
{
	public enum State_BGM
	{
		TOGAME,
		TOLOBBY
	}

	public BGM_SET.State_BGM STATE_BGM_;

	private void Start()
	{
		switch (this.STATE_BGM_)
		{
		case BGM_SET.State_BGM.TOGAME:
			PlayerPrefs.SetInt("bgm", 1);
			BGM_MANAGER.instance.SetBgm();
			break;
		case BGM_SET.State_BGM.TOLOBBY:
			PlayerPrefs.SetInt("bgm", 0);
			BGM_MANAGER.instance.SetBgm();
			break;
		}
	}
}
