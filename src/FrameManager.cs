/*
 * Turns off vsync and sets a 60 fps target, and exposes itself through a static instance.
 */
using UnityEngine;

public class FrameManager : MonoBehaviour {
	
	public static FrameManager instance;
	
	void Awake () {
		instance = this;
		SetFrame ();
	}
	
	public void SetFrame()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
	}
}
