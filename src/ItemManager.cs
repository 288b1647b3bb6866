/*
 * Holds item prefabs and exposes them through a static instance set in Start.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	 public GameObject[] Item;
	public static ItemManager instance;
	void Start () {
	 	instance = this;
	}
}
