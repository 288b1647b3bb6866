/*
 * Holds the UI fonts indexed by language number and exposes them through a static Instance.
 */
using UnityEngine;

public class FontManager : MonoBehaviour {
	public static FontManager Instance;
	public Font[] Font_UI;
	
	void Awake() {
		Instance = this;
	}
}
