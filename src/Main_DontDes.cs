using UnityEngine;

public class Main_DontDes : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(this);
	}

}
