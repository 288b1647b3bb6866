/*
 * Pushes a spawned bomb forward with a one-time physics force, then after Des_Time seconds spawns
 * ef_explore and removes the bomb 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Bomb_Script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		GetComponent<Rigidbody>().AddForce(transform.forward*speed);
		StartCoroutine("bombscript");
	}
	
	IEnumerator bombscript()
	{
		yield return new WaitForSeconds(Des_Time);
		
		Instantiate(ef_explore,transform.position,transform.rotation);
		
		Destroy(gameObject,0.2f);
	}
	
	public float speed;
	public float Des_Time;
	public GameObject ef_explore;
}
