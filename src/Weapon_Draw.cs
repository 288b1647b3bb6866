/*
 * Runs weapon draws that pay with gold, gems or one of two scroll counts and place a random weapon
 * into one of four saved inventories. Each todraw method calls CheckAllInven, checks its currency,
 * picks a type from 0 to 3 and finds the first empty slot with CheckArray_Weapon. It then gets a
 * weapon number from DrawNormal or DrawPremium, spawns WeaponDrawOb with the pair [type, number]
 * and hides the shop through the Drawing coroutine. Last, it deducts the cost, writes the slot,
 * counts the draw and saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Weapon_Draw : MonoBehaviour 
{
	/// <summary>
	/// SetUI shows these costs, and todraw_n charges the first in gold while todraw_p charges the
	/// second in gems. The scroll draws charge one scroll instead.
	/// </summary>
	public int Price_Normal;
	public int Price_Primium;
	
	public UILabel Label_Price_Normal;
	public UILabel Label_Price_Primium;
	
	public GameObject WeaponDrawOb;
	public GameObject SHOPUI;

	void Start () 
	{
		SetUI ();
	}
	
	void SetUI ()
	{
		Label_Price_Normal.text = "" + Price_Normal;
		Label_Price_Primium.text = "" + Price_Primium;
	}
	
	/// <summary>
	/// Hides SHOPUI for six seconds of scaled time while the spawned draw object is shown, then
	/// shows it again.
	/// </summary>
	IEnumerator Drawing ()
	{
		SHOPUI.SetActive (false);
		
		yield return new WaitForSeconds (6.0f);
		
		SHOPUI.SetActive (true);
	}
	
	/// <summary>
	/// Returns the index of the first slot in inventory wtype whose WeaponNum is 0; pass keeps that
	/// first index while the loop runs on. For example, slots 0 and 1 filled with slot 2 empty
	/// gives 2. If no slot is empty, or wtype is outside 0 to 3, the default of 1 is returned.
	/// After CheckAllInven passes, slot 99 is empty, so a match is always found.
	/// </summary>
	int CheckArray_Weapon (int wtype)
	{
		int Place = 1;
		bool pass = false;
		switch (wtype) 
		{
		case 0:
			for (int i=0; i<DataManager.Instance.gameData.WeaponInven_1.Length;i++) {
				if (DataManager.Instance.gameData.WeaponInven_1 [i].WeaponNum == 0 && !pass) {
					Place = i;
					pass = true; 
				}
			}
			break;
		case 1:
			for (int i=0; i<DataManager.Instance.gameData.WeaponInven_2.Length;i++) {
				if (DataManager.Instance.gameData.WeaponInven_2 [i].WeaponNum == 0 && !pass) {
					Place = i;
					pass = true; 
				}
			}
			break;
		case 2:
			for (int i=0; i<DataManager.Instance.gameData.WeaponInven_3.Length;i++) {
				if (DataManager.Instance.gameData.WeaponInven_3 [i].WeaponNum == 0 && !pass) {
					Place = i;
					pass = true; 
				}
			}
			break;
		case 3:
			for (int i=0; i<DataManager.Instance.gameData.WeaponInven_4.Length;i++) {
				if (DataManager.Instance.gameData.WeaponInven_4 [i].WeaponNum == 0 && !pass) {
					Place = i;
					pass = true; 
				}
			}
			break;
		}
		return Place;
	}
	
	void todraw_n ()
	{
		if (CheckAllInven ()) {
			if (DataManager.Instance.gameData.gold >= Price_Normal) {
				// Random.Range with ints excludes its upper bound, so the type is 0, 1, 2 or 3
				// with equal chance.
				int weapontype = Random.Range (0, 4);//어느 어레이 부속품을 뽑을것인가
				int Place = CheckArray_Weapon (weapontype);
				int Getweapon = DrawNormal (weapontype);
				int[] weapondata = new int[2];
				weapondata[0] = weapontype;
				weapondata[1] = Getweapon;
				
				GameObject clonedof =(GameObject) GameObject.Instantiate (WeaponDrawOb);
				// weapondata holds [type, weapon number]. DontRequireReceiver means the message
				// raises no error if nothing handles it.
				clonedof.SendMessage ("SetUI_Weapon",weapondata,SendMessageOptions.DontRequireReceiver);
				
				StartCoroutine ("Drawing");
				
				// The cost is taken after the spawn, but all of this runs in one frame before
				// SaveData, so the balance, the slot and the draw count are saved together.
				DataManager.Instance.gameData.gold -= Price_Normal;
				
				switch (weapontype) 
				{
				case 0:
					DataManager.Instance.gameData.WeaponInven_1 [Place].WeaponNum = Getweapon; 
					break;
				case 1:
					DataManager.Instance.gameData.WeaponInven_2 [Place].WeaponNum = Getweapon; 
					break;
				case 2:
					DataManager.Instance.gameData.WeaponInven_3 [Place].WeaponNum = Getweapon; 
					break;
				case 3:
					DataManager.Instance.gameData.WeaponInven_4 [Place].WeaponNum = Getweapon; 
					break;
				}
				
				DataManager.Instance.gameData.Infor_GetWeapons ++;//무기 뽑은 총량도 세자
				
				DataManager.Instance.SaveData();
			}
			else {
				// These message strings are literal English, unlike the table lookups used for
				// messages in Upgrade_Speacial.
				EffectManager.instance.SystemMessage ("NOT ENOUGH GOLD",2);
			}
		}
		else{
			EffectManager.instance.SystemMessage ("INVENTORY IS FULL",2);
		}
	}
	
	/// <summary>
	/// Same flow as todraw_n, but it pays Price_Primium in gems and uses DrawPremium odds.
	/// </summary>
	void todraw_p ()
	{
		if (CheckAllInven()) {
			if (DataManager.Instance.gameData.gem >= Price_Primium) {
				int weapontype = Random.Range (0, 4);//어느 어레이 부속품을 뽑을것인가
				
				int Place =CheckArray_Weapon (weapontype);
				
				int Getweapon = DrawPremium (weapontype);
				
				int[] weapondata = new int[2];
				weapondata[0] = weapontype;
				weapondata[1] = Getweapon;
				
				GameObject clonedof =(GameObject) GameObject.Instantiate (WeaponDrawOb);
				clonedof.SendMessage ("SetUI_Weapon",weapondata,SendMessageOptions.DontRequireReceiver);
				
				StartCoroutine ("Drawing");
				
				DataManager.Instance.gameData.gem -= Price_Primium;
				
				switch (weapontype) 
				{
				case 0:
					DataManager.Instance.gameData.WeaponInven_1 [Place].WeaponNum = Getweapon; 
					break;
				case 1:
					DataManager.Instance.gameData.WeaponInven_2 [Place].WeaponNum = Getweapon; 
					break;
				case 2:
					DataManager.Instance.gameData.WeaponInven_3 [Place].WeaponNum = Getweapon; 
					break;
				case 3:
					DataManager.Instance.gameData.WeaponInven_4 [Place].WeaponNum = Getweapon; 
					break;
				}
				DataManager.Instance.gameData.Infor_GetWeapons ++;//무기 뽑은 총량도 세자
				DataManager.Instance.SaveData();
			}
			else {
				EffectManager.instance.SystemMessage ("NOT ENOUGH GEM",2);
			}
		}
		else{
			EffectManager.instance.SystemMessage ("INVENTORY IS FULL",2);
		}
	}
	
	/// <summary>
	/// Each scroll draw costs one unit: scroll[0] goes with normal odds here, and scroll[1] goes
	/// with premium odds in todraw_p_t.
	/// </summary>
	void todraw_n_t ()
	{
		if (CheckAllInven ()) {
			if (DataManager.Instance.gameData.scroll[0] >= 1) {
				int weapontype = Random.Range (0, 4);//어느 어레이 부속품을 뽑을것인가
				int Place = CheckArray_Weapon (weapontype);
				int Getweapon = DrawNormal (weapontype);
				int[] weapondata = new int[2];
				weapondata[0] = weapontype;
				weapondata[1] = Getweapon;
				GameObject clonedof =(GameObject) GameObject.Instantiate (WeaponDrawOb);
				clonedof.SendMessage ("SetUI_Weapon",weapondata,SendMessageOptions.DontRequireReceiver);
				
				StartCoroutine ("Drawing");
				
				DataManager.Instance.gameData.scroll [0] -= 1;
				
				switch (weapontype) 
				{
				case 0:
					DataManager.Instance.gameData.WeaponInven_1 [Place].WeaponNum = Getweapon; 
					break;
				case 1:
					DataManager.Instance.gameData.WeaponInven_2 [Place].WeaponNum = Getweapon; 
					break;
				case 2:
					DataManager.Instance.gameData.WeaponInven_3 [Place].WeaponNum = Getweapon; 
					break;
				case 3:
					DataManager.Instance.gameData.WeaponInven_4 [Place].WeaponNum = Getweapon; 
					break;
				}
				
				DataManager.Instance.gameData.Infor_GetWeapons ++;//무기 뽑은 총량도 세자
				
				DataManager.Instance.SaveData();
			}
			else {
				EffectManager.instance.SystemMessage ("NOT ENOUGH BOX",2);
			}
		}
		else{
			EffectManager.instance.SystemMessage ("INVENTORY IS FULL",2);
		}
	}
	
	void todraw_p_t ()
	{
		if (CheckAllInven()) {
			
			if (DataManager.Instance.gameData.scroll[1] >= 1) {
				int weapontype = Random.Range (0, 4);//어느 어레이 부속품을 뽑을것인가
				
				int Place =CheckArray_Weapon (weapontype);
				
				int Getweapon = DrawPremium (weapontype);
				
				int[] weapondata = new int[2];
				weapondata[0] = weapontype;
				weapondata[1] = Getweapon;
				
				GameObject clonedof =(GameObject) GameObject.Instantiate (WeaponDrawOb);
				clonedof.SendMessage ("SetUI_Weapon",weapondata,SendMessageOptions.DontRequireReceiver);
				
				StartCoroutine ("Drawing");
				
				DataManager.Instance.gameData.scroll[1] -= 1;
				
				switch (weapontype) 
				{
				case 0:
					DataManager.Instance.gameData.WeaponInven_1 [Place].WeaponNum = Getweapon; 
					break;
				case 1:
					DataManager.Instance.gameData.WeaponInven_2 [Place].WeaponNum = Getweapon; 
					break;
				case 2:
					DataManager.Instance.gameData.WeaponInven_3 [Place].WeaponNum = Getweapon; 
					break;
				case 3:
					DataManager.Instance.gameData.WeaponInven_4 [Place].WeaponNum = Getweapon; 
					break;
				}
				
				DataManager.Instance.gameData.Infor_GetWeapons ++;//무기 뽑은 총량도 세자
				
				DataManager.Instance.SaveData();
			}
			else {
				EffectManager.instance.SystemMessage ("NOT ENOUGH BOX",2);
			}
		}
		else{
			EffectManager.instance.SystemMessage ("INVENTORY IS FULL",2);
		}
	}

	/// <summary>
	/// Blocks every draw if slot 99 of any of the four inventories is filled, because the weapon
	/// type is picked only after this check. One full inventory therefore stops draws of all types.
	/// Each inventory must have at least 100 slots.
	/// </summary>
	bool CheckAllInven ()//전체 공간 검사
	{
		bool chck = true;

		if(DataManager.Instance.gameData.WeaponInven_1[99].WeaponNum != 0) {
			chck = false;
		}
		if(DataManager.Instance.gameData.WeaponInven_2[99].WeaponNum != 0) {
			chck = false;
		}
		if(DataManager.Instance.gameData.WeaponInven_3[99].WeaponNum != 0) {
			chck = false;
		}
		if(DataManager.Instance.gameData.WeaponInven_4[99].WeaponNum != 0) {
			chck = false;
		}
		return chck;
	}

	/// <summary>
	/// Gets a bonus value from NormalPersent and passes it with the type to WeaponDraw, whose
	/// result is the weapon number stored in WeaponNum. DrawPremium differs only in taking
	/// PremiumPersent.
	/// </summary>
	int DrawNormal (int tp_)
	{
		int Wpoint = 0;
		
		int Bonuspow = DataBaseScript.instance.NormalPersent ();
		
		Wpoint = DataBaseScript.instance.WeaponDraw (Bonuspow, tp_);
		
		return Wpoint;
	}
	int DrawPremium (int tp_)
	{
		int Wpoint = 0;
		
		int Bonuspow = DataBaseScript.instance.PremiumPersent ();
		
		Wpoint = DataBaseScript.instance.WeaponDraw (Bonuspow, tp_);
		
		return Wpoint;
	}
}
