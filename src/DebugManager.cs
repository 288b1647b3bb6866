/*
 * Keeps the five most recent debug messages and, when TestMode is on, draws them as stacked
 * 20-pixel labels with the newest at the top.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour {
	public static DebugManager instance;

	public bool TestMode;
	public string[] DebugText = new string[5];

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
		instance = this;
	}

	void OnGUI()
	{
		if (TestMode) {
			GUI.Label (new Rect (0, 0, Screen.width, 20), DebugText [0]);
			GUI.Label (new Rect (0, 20, Screen.width, 20), DebugText [1]);
			GUI.Label (new Rect (0, 40, Screen.width, 20), DebugText [2]);
			GUI.Label (new Rect (0, 60, Screen.width, 20), DebugText [3]);
			GUI.Label (new Rect (0, 80, Screen.width, 20), DebugText [4]);
		}
	}

	/// <summary>
	/// Shifts each message down one slot, dropping the fifth, then stores the new message with a
	/// timestamp at index 0.
	/// </summary>
	public void GetData (string Datastring)
	{
		DebugText [4] = DebugText [3];
		DebugText [3] = DebugText [2];
		DebugText [2] = DebugText [1];
		DebugText [1] = DebugText [0];
		DebugText [0] = "("+System.DateTime.Now+") "+Datastring;
	}
}
