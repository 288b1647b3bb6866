/*
 * Takes the selected weapon's damage on Awake and sends it through OnHit_Bomb to each Enemy-tagged
 * collider that enters its trigger.
 */
using UnityEngine;

public class Bombdam_Rocket : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		damage = Game_Script.instance.DAMAGE[Game_Script.instance.State_Weapon];
	}
	
	private void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Enemy")
		{
			other.gameObject.SendMessage("OnHit_Bomb", damage);
		}
	}
	
	public int damage;
}
