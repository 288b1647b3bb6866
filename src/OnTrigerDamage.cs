/*
 * Short-lived damage zone: on Awake it takes gun damage or the game's bomb damage, disables its
 * collider after Des_Time_Collider and destroys itself after Des_Time. Enemy-tagged objects
 * entering it receive plain damage or damage with knockback, depending on Type_Bomb.
 */
using UnityEngine;
using System.Collections;

public class OnTrigerDamage : MonoBehaviour
{
	
	// Use this for initialization
	void Awake()
	{
		if(NotBomb)
		{
			damage = GunCS.instance.Damage;
		}
		else
		{
			// The cast to int drops any fraction of the bomb damage.
			damage = (int)Game_Script.Bomb_Damage;
		}
		
		StartCoroutine("WaitDesCollider");
		Destroy(gameObject,Des_Time);
	}
	
	public float Des_Time;
	
	public float Des_Time_Collider;
	
	IEnumerator WaitDesCollider()
	{
		yield return new WaitForSeconds(Des_Time_Collider);
		Col_Dam.enabled = false;
	}
	
	
	public int Type_Bomb;
	public Collider Col_Dam;
	
	private int damage;


	public int KnockPower;

	
	
	private void OnTriggerEnter(Collider other) 
	{
		
		if(other.tag == "Enemy")
		{
			// Type_Bomb values other than 0 and 1 send nothing.
			if(Type_Bomb == 0)
			{
				other.gameObject.SendMessage("OnHit_Bomb" , damage , SendMessageOptions.DontRequireReceiver);	
			}
			
			if(Type_Bomb == 1)
			{
				// The knock message carries damage at index 0 and knock power at index 1.
				int[] GetKnocData = new int[2];
				GetKnocData[0] = damage;
				GetKnocData[1] = KnockPower;
				other.gameObject.SendMessage("OnHit_Bomb_Knock",GetKnocData , SendMessageOptions.DontRequireReceiver);
				
				
			
			}
		}

	}

	
	public bool NotBomb;
}
