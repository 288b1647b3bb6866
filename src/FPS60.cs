/*
 * Turns off vsync so the inspector-set FrameRate becomes the target frame rate.
 */
using UnityEngine;

public class FPS60 : MonoBehaviour {
	public int FrameRate;
	// Use this for initialization
	void Start () {

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = FrameRate; 
	
		

	}

}
