/*
 * Enemy projectile: at start it faces the object named HITPOS, is pushed forward by speed, and
 * expires after lifetime seconds. When it touches the Player it spawns a blood or hit effect,
 * sends "damaged" with its damage, and destroys itself. When a projectile without Close touches a
 * Building, it spawns its hit effect and vanishes.
 */
using UnityEngine;

public class Bim_Script : MonoBehaviour {

	Transform target;

	public bool Close;
	public float speed;
	public int damage;
	public float lifetime;
	public bool WithBlood;

	public bool Bullet;

	public GameObject EF_HIT;

	void Start ()
	{
		target = GameObject.Find("HITPOS").transform;
		// The aim keeps the target's own height, so the shot can tilt up or down toward it.
		transform.LookAt(new Vector3(target.position.x,target.transform.position.y,target.position.z), Vector3.up);                            
		GetComponent<Rigidbody>().AddForce(transform.forward * speed);
		Destroy(gameObject,lifetime);
	}

	public void GetDamageInt(int getdam)
	{
		damage = getdam;
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player")
		{
			if(Close){
				// A QUALITY3 of 0 picks effect 0; any other value picks effect 6.
				if(PlayerPrefs.GetInt("QUALITY3") == 0){
					Instantiate(EffectManager_Ingame.instance.EF_Ingame[0], transform.position, transform.rotation);
				}else{
					Instantiate(EffectManager_Ingame.instance.EF_Ingame[6], transform.position, transform.rotation);
				}
			}else{
				if(!Bullet){
						Instantiate(EF_HIT, transform.position, transform.rotation);
					}
				if(WithBlood){
					if(PlayerPrefs.GetInt("QUALITY3") == 0){
						Instantiate(EffectManager_Ingame.instance.EF_Ingame[0], transform.position, transform.rotation);
					}else{
						Instantiate(EffectManager_Ingame.instance.EF_Ingame[6], transform.position, transform.rotation);
					}
				}
			}


				other.gameObject.SendMessage("damaged", damage);

				Destroy(gameObject);	
		}

		if(other.tag == "Building"){
			if(!Close){
				if(!Close){
					Instantiate(EF_HIT, transform.position, transform.rotation);
					Destroy(gameObject);
				}

			}

		}


	}

}
