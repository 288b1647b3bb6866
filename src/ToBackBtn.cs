/*
 * Pressing Escape (the Android back key) plays sound effect 0 and loads BackScene.
 */
using UnityEngine;

public class ToBackBtn : MonoBehaviour
{
	public string BackScene;
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			EffectManager.instance.AudioPlay(0);
			Application.LoadLevel(this.BackScene);
		}
	}
}
