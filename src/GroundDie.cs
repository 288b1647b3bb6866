/*
 * Sends Damage_Int in a damaged message to any Player-tagged object entering the trigger; the
 * message is ignored if nothing handles it.
 */
using UnityEngine;

public class GroundDie : MonoBehaviour {
	
	public int Damage_Int;
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			other.gameObject.SendMessage("damaged", Damage_Int, SendMessageOptions.DontRequireReceiver);

		}
	}
}
