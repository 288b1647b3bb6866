/*
 * A pickup that, one second after spawning, can be collected by an ItemEatBox trigger, crediting
 * the game totals according to TypeThis and ItemNum, playing a sound and destroying itself.
 * Touching a Mag trigger, or having EVERY_MAG set, makes it move toward the PlayerPos object every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class Item_Box : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		
		playerob = GameObject.Find("PlayerPos");
		
		// EVERY_MAG starts the pull at once; otherwise only a Mag trigger turns it on.
		if(!EVERY_MAG)
			magnet = false;
		else
			magnet = true;
		
		
	
		StartCoroutine("ColliderOn");
	}
	
	IEnumerator ColliderOn()
	{
		yield return new WaitForSeconds(1f);
		ACTIVE_THIS = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(magnet)
		{
			pos =  playerob.transform.position;
			
			// Lerp from the current position moves a fixed share of the remaining gap each frame:
			// timer 0.1 closes 10% per frame, so the speed follows the frame rate.
			transform.position = Vector3.Lerp(gameObject.transform.position, pos, timer);
		}
	
	}
	
	private void OnTriggerEnter(Collider other)
	{
		// Both triggers are ignored during the first second after Awake.
		if(ACTIVE_THIS)
		{
			if(other.tag == "Mag")
			{
				magnet = true;
			}
			
			if(other.tag == "ItemEatBox")
			{
				
				Debug.Log("GET ITEM");
				
				switch(TypeThis)
				{
					case Type_Items.GOLD:
						
						Game_Script.GetGold  += ItemNum;
						EffectManager_Ingame.instance.AudioPlay(3);
						break;
					case Type_Items.GEM:
						Game_Script.instance.getgem += ItemNum;
						EffectManager_Ingame.instance.AudioPlay(3);
						
						break;
					case Type_Items.BLOCK:
						// For BLOCK, BOX and SOUL, ItemNum is an index into the count array, not
						// an amount.
						Game_Script.instance.getmat[ItemNum]++;
						EffectManager_Ingame.instance.AudioPlay(3);
						break;
					case Type_Items.BOX:
						Game_Script.instance.getbox[ItemNum]++;
						EffectManager_Ingame.instance.AudioPlay(3);
						break;
					case Type_Items.SOUL:
						Game_Script.instance.getskinmat[ItemNum]++;
						EffectManager_Ingame.instance.AudioPlay(3);
						break;
					case Type_Items.BULLET:
						// Adds a quarter of the current weapon's CLIP to CLIP_MAX, rounded down:
						// CLIP 30 adds 7.
						int ClipGet =  Game_Script.instance.CLIP[Game_Script.instance.State_Weapon] / 4;
						
						Game_Script.instance.CLIP_MAX[Game_Script.instance.State_Weapon] += ClipGet;
						EffectManager_Ingame.instance.AudioPlay(2);
						break;
					case Type_Items.MEDIKIT:
						DemoFppCharaCS.instance.Heal_Player();
						EffectManager_Ingame.instance.AudioPlay(5);
						break;
					case Type_Items.KEY:
						Game_Script.instance.getkey++;
						EffectManager_Ingame.instance.AudioPlay(3);
						break;
					
				}
				
				Destroy(gameObject);
			}
		}
	}
	
	private Vector3 pos = new Vector3(0, 0, 0);
	
	[System.Serializable]
	public enum Type_Items
	{
		GOLD,
		GEM,
		BLOCK,BOX,SOUL,BULLET,MEDIKIT,KEY
	}
	
	public Type_Items TypeThis;
	public int ItemNum;
	
	public float timer;
	private bool magnet;
	private GameObject playerob;

	public bool EVERY_MAG; 
	
	private bool ACTIVE_THIS;
}
