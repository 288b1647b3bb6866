/*
 * Player projectile that removes itself after Des_Time and takes its damage from GunCS when
 * created. TYPE_THIS_ 0 sends OnHit_Bomb to the enemy it strikes, 1 only shows a hit effect, and 2
 * does nothing. Unless Pentra is set, types 0 and 1 are destroyed on hitting an enemy.
 */
using UnityEngine;

public class Player_Bullet : MonoBehaviour {

	public int TYPE_THIS_;
	//0 bang 1 normal 2laser
	public bool Pentra;
	//xuyen 

	public float Des_Time;
	private int damage;

	public GameObject EF_HIT;
	public GameObject EF_HIT_NOTDAM;

	void Awake ()
	{
		Destroy (gameObject, Des_Time);

		damage = GunCS.instance.Damage;
	}

	void OnCollisionEnter (Collision objectHit)
	{

		// Hit effects spawn at the first contact point.
		ContactPoint TMContact = objectHit.contacts[0];
		Vector3 DeadPoint = TMContact.point;

		if(objectHit.gameObject.tag == "Enemy" || objectHit.gameObject.tag == "EnemyHead"  ){
			if(TYPE_THIS_ == 0){
				Instantiate (EF_HIT_NOTDAM, DeadPoint, transform.rotation);
				
				objectHit.gameObject.SendMessage("OnHit_Bomb", damage , SendMessageOptions.DontRequireReceiver);
				
				if(!Pentra){
					Destroy(gameObject);
				}
			}
			
			if(TYPE_THIS_ == 1){
				Instantiate (EF_HIT, DeadPoint, transform.rotation);
				
				if(!Pentra){
					Destroy(gameObject);
				}
			}
			else if(TYPE_THIS_ == 2){
				
			}
		}else if(objectHit.gameObject.tag != "Player"){

			// Types 0 and 1 always break on any object that is not an enemy or the Player,
			// whatever Pentra says.
			if(TYPE_THIS_ == 0){
				Instantiate (EF_HIT, DeadPoint, transform.rotation);
				Destroy(gameObject);
			}else if(TYPE_THIS_ == 1){
				Instantiate (EF_HIT, DeadPoint, transform.rotation);
				
				Destroy(gameObject);
			}else{
				
			}
		}

	}
}
