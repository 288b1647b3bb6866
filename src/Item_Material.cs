using UnityEngine;

public class Item_Material : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// The player must handle GETITEM. The item is destroyed right after.
			other.gameObject.SendMessage("GETITEM",ITEMNUM);
			Destroy(gameObject);
		}
	}
	
	public int ITEMNUM;
}
