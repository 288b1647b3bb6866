/*
 * Melee hit zone that uses the selected weapon's damage and a knock power of 250, raising both by
 * upgrade percentages when KickOb is set. It switches its collider off after Des_Time_Collider and
 * destroys itself after Des_Time; each Enemy it touches gets plain or knockback damage by
 * Type_Bomb and a hit effect chosen by the QUALITY3 pref.
 */
using UnityEngine;
using System.Collections;

public class OnTrigerDamage_Melee : MonoBehaviour
{
	
	// Use this for initialization
	void Awake()
	{
		
		damage = Game_Script.instance.DAMAGE[Game_Script.instance.State_Weapon];

		// Overwrites any KnockPower set in the inspector.
		KnockPower = 250;
		
		if(KickOb)
		{
			// Upgrade values act as percentages with integer division: damage 40 with an upgrade
			// of 25 adds 10, giving 50.
			int UpgradeDamage = damage * DataBaseScript.instance.DataGet_Upgrade_Data(10) / 100;
			damage += UpgradeDamage;
			
			int UpgradeKnock = KnockPower * DataBaseScript.instance.DataGet_Upgrade_Data(12) / 100;
			KnockPower += UpgradeKnock;
			
		}
		
		
		StartCoroutine("WaitDesCollider");
		Destroy(gameObject,Des_Time);
	}
	
	
	public bool KickOb;
	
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
	
	public GameObject FX_HIT;
	
	
	public int KnockPower;
	
	private int EF_NUM;
	
	private void OnTriggerEnter(Collider other) 
	{
		
		if(other.tag == "Enemy")
		{
			if(Type_Bomb == 0)
			{
				other.gameObject.SendMessage("OnHit_Bomb" , damage , SendMessageOptions.DontRequireReceiver);	
			}
			
			if(Type_Bomb == 1)
			{
				int[] GetKnocData = new int[2];
				GetKnocData[0] = damage;
				GetKnocData[1] = KnockPower;
				other.gameObject.SendMessage("OnHit_Bomb_Knock",GetKnocData , SendMessageOptions.DontRequireReceiver);
				
			
			}
			
			// QUALITY3 of 0 picks EF_Ingame index 0; any other value picks index 6.
			if(PlayerPrefs.GetInt("QUALITY3") == 0)
			{
				EF_NUM = 0;
			}
			else
			{
				EF_NUM = 6;
			}
			Instantiate(EffectManager_Ingame.instance.EF_Ingame[EF_NUM] , other.gameObject.transform.position , transform.rotation);
			
		}

	}
	
	
}
