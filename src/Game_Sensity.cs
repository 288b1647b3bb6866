/*
 * Restores the saved aim sensitivity into the scroll bar, turns it into the player's aim speeds
 * and saves it again.
 */
using UnityEngine;

public class Game_Sensity : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BarValue = PlayerPrefs.GetFloat("Sensity");
		SensityBar.value = BarValue;
		ApplySensity();
	}

	public UIScrollBar SensityBar;


	public float BarValue;

	private void ApplySensity() 
	{
		BarValue = SensityBar.value;

		// Horizontal speed is twice vertical: a bar value of 0.5 gives x = 15, so 30 horizontal
		// and 15 vertical.
		float x = BarValue * 30.0f;

		float hor = 2 *  x;
		float ver = x;
		
		DemoFppCharaCS.instance.horzAimSpeed = hor;
		DemoFppCharaCS.instance.vertAimSpeed = ver;
		
		PlayerPrefs.SetFloat("Sensity", BarValue);
	}
}
