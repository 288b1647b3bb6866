using UnityEngine;

public class Des_Sec : MonoBehaviour {

    public float TimeDes = 1.5f;

	// Use this for initialization
	void Start () {

        Destroy(gameObject, TimeDes);       
    }
}
