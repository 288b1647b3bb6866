/*
 * Flings a spent shell right and up with one random force from 45 to 79.
 */
using UnityEngine;

public class Bullet_Clip : MonoBehaviour {
	public Rigidbody Rig;
	// Use this for initialization
	void Start () {
			int Force_ = Random.Range (45,80);
			Rig.AddForce (transform.right * Force_);
			Rig.AddForce (transform.up * Force_);
	}

}
