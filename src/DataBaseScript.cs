/*
 * Computes player stats, prices and random rolls from saved player data in
 * Singleton<DataManager>.Instance.gameData and reference rows in DataTableManager.Instance. Apart
 * from the static instance set in Start, it keeps no state of its own. Callers read skin, armor
 * and upgrade totals from the current save each time. Draw and upgrade results come from
 * UnityEngine.Random. WeaponUpgrade_ reads its bonus through the static instance, so Start must
 * have run before it is called.
 */
using UnityEngine;

public class DataBaseScript : MonoBehaviour {
	/// <summary>
	/// Set only in Start, so it stays null until this component has started; WeaponUpgrade_ goes
	/// through it to call DataGet_Upgrade_Data.
	/// </summary>
	public static DataBaseScript instance;
	void Start () 
	{
		// Keeps this object alive across scene loads, so the static instance keeps pointing at a
		// live component.
		DontDestroyOnLoad(this);
		instance = this;
	}
	
	void OnGUI () {
	
	}
	//============================================  /* COMMON */  ==================================================
	//100 각각의 종류가 한개씩 있으며 강화치가 있고 그 각각이 서로 영향을 주긴 합니다.
	//[0] 전체 체력 증가
	//[1] 전체 방어량 증가
	//[2] 전체 이동속도 증가

	public int[] DataGet_SkinAbil()
	{
		// Totals over the five skin parts: [0] from ITEM_HP, [1] from ITEM_SHIELD, [2] from
		// ITEM_MOVESPEED, each starting at zero.
		int[] SkinAbility = new int[3];
		SkinAbility[0] = 0;
		SkinAbility[1] = 0;
		SkinAbility[2] = 0;
		
		int[] SkinNum =new int[5];
		int[] SkinLv = new int[5];
		
		// Each part's selected skin index is used twice: into that part's own SkinLv_n level array
		// and, after offsetting, into the shared refSkin table.
		SkinNum[0] = Singleton<DataManager>.Instance.gameData.SelectedSkin[0];
		SkinNum[1] = Singleton<DataManager>.Instance.gameData.SelectedSkin[1];
		SkinNum[2] = Singleton<DataManager>.Instance.gameData.SelectedSkin[2];
		SkinNum[3] = Singleton<DataManager>.Instance.gameData.SelectedSkin[3];
		SkinNum[4] = Singleton<DataManager>.Instance.gameData.SelectedSkin[4];
		
		
		SkinLv[0] =Singleton<DataManager>.Instance.gameData.SkinLv_1[SkinNum[0]];
		SkinLv[1] =Singleton<DataManager>.Instance.gameData.SkinLv_2[SkinNum[1]];
		SkinLv[2] =Singleton<DataManager>.Instance.gameData.SkinLv_3[SkinNum[2]];
		SkinLv[3] =Singleton<DataManager>.Instance.gameData.SkinLv_4[SkinNum[3]];
		SkinLv[4] =Singleton<DataManager>.Instance.gameData.SkinLv_5[SkinNum[4]];

		for(int i = 0; i<5; i++)
		{
		int PART_BLOCK = 100*i; //테이블또한 RefSkin.CSV 이부분은 파츠를 구분하기 위한 작업입니다.

		int HP_ , SHIELD_ , MVSPEED_;
		// Row key is skin index + 1 + 100 * part; for example part 2 with skin 3 reads refSkin row
		// 204, so each part's rows sit in their own block of 100.
		HP_ = DataTableManager.Instance.refSkin[SkinNum[i]+1+(PART_BLOCK)].ITEM_HP;
		SHIELD_ = DataTableManager.Instance.refSkin[SkinNum[i]+1+(PART_BLOCK)].ITEM_SHIELD;
		MVSPEED_ = DataTableManager.Instance.refSkin[SkinNum[i]+1+(PART_BLOCK)].ITEM_MOVESPEED;
		int USER_SKIN_LEVEL = 0;
		// Picks the level from the level array that matches part i, which is the same value
		// already stored in SkinLv[i].
		switch(i)
		{
		case 0:
			USER_SKIN_LEVEL = Singleton<DataManager>.Instance.gameData.SkinLv_1[SkinNum[0]];
			break;
				case 1:
			USER_SKIN_LEVEL = Singleton<DataManager>.Instance.gameData.SkinLv_2[SkinNum[1]];
			break;
				case 2:
			USER_SKIN_LEVEL = Singleton<DataManager>.Instance.gameData.SkinLv_3[SkinNum[2]];
			break;
				case 3:
			USER_SKIN_LEVEL = Singleton<DataManager>.Instance.gameData.SkinLv_4[SkinNum[3]];
			break;
				case 4:
			USER_SKIN_LEVEL = Singleton<DataManager>.Instance.gameData.SkinLv_5[SkinNum[4]];
			break;


		}
		// Each level adds 10% of the base stat, and the result is truncated to int per part before
		// summing; base 100 at level 2 gives 120, and base 15 at level 1 gives 16.5, stored as 16.
		SkinAbility[0] += (int)(HP_ + (HP_ * 0.1f * USER_SKIN_LEVEL));
		SkinAbility[1] += (int)(SHIELD_ + (SHIELD_ * 0.1f * USER_SKIN_LEVEL));
		SkinAbility[2] += (int)(MVSPEED_ + (MVSPEED_ * 0.1f * USER_SKIN_LEVEL));
	}
		return SkinAbility;
	}

	//101 스킨의 강화비용을 산출합니다. 등급이 높을수록 레벨이 높을수록 비싸집니다.
	public int DataGet_Price_Upgrade_Skin(int skingrade_, int skinlv_)
	{
		int DataPrice = 0;
		
		// Cost grows with the square of grade and linearly with level; grade 3 at level 2 gives 9
		// * 3 * 50 + 50 = 1400, and level 0 still costs grade² * 50 + 50.
		DataPrice = (skingrade_*skingrade_)*(skinlv_+1)*50 + 50;
		
		
		return DataPrice;
	}

	//101 New 스킨의 강화비용을 산출합니다. 등급이 높을수록 레벨이 높을수록 비싸집니다.
	public int DataGet_Price_Upgrade_Skin_New(int skinupprice_, int skinlv_)
	{
		int DataPrice = 0;
		
		// Per-level price comes from the caller instead of the grade; a price of 200 gives 250 at
		// level 0 and 1050 at level 4.
		DataPrice = (skinupprice_)*(skinlv_+1) + 50;
		
		
		return DataPrice;
	}

	//102 무기의 강화비용을 산출합니다. 등급이 높을수록, 레벨이 높을수록 비싸집니다.

	public int DataGet_Price_Upgrade_Weapon(int weapongrade_ , int weaponlv_)
	{
		int DataPrice = 0;
		// Same formula as the skin upgrade price; grade 2 at level 4 gives 4 * 5 * 50 + 50 = 1050.
		DataPrice = (weapongrade_*weapongrade_)*(weaponlv_+1)*50 + 50;
		
		
		return DataPrice;
		
	}

	//103 무기 판매비용을 산출합니다. 등급이 높을수록 비싸집니다.
	
	public int DataGet_Price_Sell_Weapon(int weapongrade_ , int weaponlv_)
	{
		int DataPrice = 0;
		// Grade 4 gives 16 * 50 + 50 = 850, and grade 0 gives the floor of 50.
		DataPrice = (weapongrade_*weapongrade_)*50 + 50;
		
		return DataPrice;
		
	}

	//104 무기의 데이터들을 종합하여 인벤창 표시에 필요한 string 을 리턴합니다.
	//t_num 0 = 무기   1 = 스킨
	public string DataGet_InvenName_InWeapon(int t_num_ , int s_num_)
	{		
		// Stays empty when t_num_ is neither 0 nor 1, or when s_num_ is outside 0–3 for weapons or
		// 0–4 for skins.
		string DataValue = string.Empty;
		
		if(t_num_ == 0) // Weapon
		{
			switch(s_num_)
			{
				case 0: 		
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(144);

					break;
				case 1:
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(145);

					break;
				case 2: 
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(146);

					break;
				case 3:
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(147);

					break;
			}
			
		}
		else if(t_num_ == 1)//skin
		{
			switch(s_num_)
			{
				case 0: 
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(2);

					break;
				case 1:
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(149);

					break;
				case 2: 
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(150);

					break;
				case 3:
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(151);

					break;
				case 4:
				DataValue = string.Empty + DataTableManager.Instance.GetLanguageData(152);

					break;
			}
			
		}



		return DataValue;
	}

	//105 무기의 데이터를 리턴합니다.
	
	public float[] DataGet_Weapon(int weapontype_, int weaponnum_)
	{
		// Ten values in a fixed order: rarity, GTYPE1, GTYPE2, BTYPE1, damage, attack speed, clip,
		// DPS, SP_NUM and SP_VALUE. weaponnum_ is used as the row key with no offset, and a
		// weapontype_ outside 0–3 returns all zeros.
		float[] DataGet_Weapon = new float[10];
		switch(weapontype_)
		{
		case 0:		
			DataGet_Weapon[0] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_RARITY;
			DataGet_Weapon[1] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_GTYPE1;
			DataGet_Weapon[2] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_GTYPE2;
			DataGet_Weapon[3] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_BTYPE1;
			DataGet_Weapon[4] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_DAMAGE;
			DataGet_Weapon[5] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_ATSPEED;
			DataGet_Weapon[6] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_CLIP;
			DataGet_Weapon[7] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_DPS;
			DataGet_Weapon[8] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_SP_NUM;
			DataGet_Weapon[9] 	= DataTableManager.Instance.refWeapon_1[weaponnum_].ITEM_SP_VALUE;
			break;
		case 1:		
			DataGet_Weapon[0] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_RARITY;
			DataGet_Weapon[1] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_GTYPE1;
			DataGet_Weapon[2] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_GTYPE2;
			DataGet_Weapon[3] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_BTYPE1;
			DataGet_Weapon[4] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_DAMAGE;
			DataGet_Weapon[5] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_ATSPEED;
			DataGet_Weapon[6] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_CLIP;
			DataGet_Weapon[7] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_DPS;
			DataGet_Weapon[8] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_SP_NUM;
			DataGet_Weapon[9] 	= DataTableManager.Instance.refWeapon_2[weaponnum_].ITEM_SP_VALUE;
			break;
		case 2:		
			DataGet_Weapon[0] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_RARITY;
			DataGet_Weapon[1] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_GTYPE1;
			DataGet_Weapon[2] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_GTYPE2;
			DataGet_Weapon[3] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_BTYPE1;
			DataGet_Weapon[4] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_DAMAGE;
			DataGet_Weapon[5] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_ATSPEED;
			DataGet_Weapon[6] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_CLIP;
			DataGet_Weapon[7] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_DPS;
			DataGet_Weapon[8] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_SP_NUM;
			DataGet_Weapon[9] 	= DataTableManager.Instance.refWeapon_3[weaponnum_].ITEM_SP_VALUE;
			break;
		case 3:		
			DataGet_Weapon[0] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_RARITY;
			DataGet_Weapon[1] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_GTYPE1;
			DataGet_Weapon[2] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_GTYPE2;
			DataGet_Weapon[3] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_BTYPE1;
			DataGet_Weapon[4] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_DAMAGE;
			DataGet_Weapon[5] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_ATSPEED;
			DataGet_Weapon[6] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_CLIP;
			DataGet_Weapon[7] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_DPS;
			DataGet_Weapon[8] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_SP_NUM;
			DataGet_Weapon[9] 	= DataTableManager.Instance.refWeapon_4[weaponnum_].ITEM_SP_VALUE;
			break;
			
		}
		
		
		return DataGet_Weapon;
	}
	
	
	
	
	//111 초를 시간으로 변환.
	public string SecondToTime(int getsec)
	{
		string stringtime;
		string View_Hour = string.Empty;
		string View_Min = string.Empty;
		string View_Sec = string.Empty;
		// 3725 seconds gives 1 hour, then (3725 - 3600) / 60 = 2 minutes, then 125 - 120 = 5
		// seconds, formatted as "01:02:05"; hours of 100 or more print in full.
		int Temp_Hour = getsec/3600;
		int Temp_Min = (getsec-((3600)*(Temp_Hour)))/60;
		int Temp_Sec = (getsec-((3600)*(Temp_Hour)))-((60)*(Temp_Min));
		
		if(Temp_Hour < 10)
		{
			View_Hour = "0" + Temp_Hour;
		}else
			View_Hour = Temp_Hour.ToString();	
		
		if(Temp_Min < 10)
		{
			View_Min = "0" + Temp_Min;
		}else
			View_Min = Temp_Min.ToString();	
		
		if(Temp_Sec < 10)
		{
			View_Sec = "0" + Temp_Sec;
		}else
			View_Sec = Temp_Sec.ToString();	
		
		// Any input of zero or less returns the shorter "0:00" and ignores the padded parts
		// computed above.
		if(getsec <= 0)
		{
			stringtime = "0:00";
		}else
			stringtime = View_Hour + ":" + View_Min + ":" + View_Sec;
		
		return stringtime;
		
	}
	//===============================================  /* DRAW */  ===================================================
	
	
	//200 rand된 등급과 종류로 뽑기
	public int WeaponDraw(int WeaponRare , int WeaponType_)
	{
		int DrawnWeapon = 0;
		int DataMaxSize = 0;
		// The table size bounds the random row; a type outside 0–3 leaves it at 0.
		switch(WeaponType_)
		{
		case 0:
			DataMaxSize = DataTableManager.Instance.Max_W1;
			break;
		case 1:
			DataMaxSize = DataTableManager.Instance.Max_W2;
			break;
		case 2:
			DataMaxSize = DataTableManager.Instance.Max_W3;
			break;
		case 3:
			DataMaxSize = DataTableManager.Instance.Max_W4;
			break;
		}

		bool Isfind = true;

		// Each roll that misses the wanted rarity uses up one try. After 10001 misses the loop
		// stops and 0 is returned with only a log line.
		int Limit_Loop_Size = 10000;

		while(Isfind)
		{
			// The int overload of Random.Range excludes the upper bound, so rows 1 to DataMaxSize
			// - 1 can be picked, and row 0 never is.
			int TempPer = Random.Range(1,DataMaxSize);
			switch(WeaponType_)
			{
			case 0:

				if(DataTableManager.Instance.refWeapon_1[TempPer].ITEM_RARITY == WeaponRare)
				{
					DrawnWeapon = TempPer;
					Isfind = false;
				}else
				{
					Limit_Loop_Size--;
					
					if(Limit_Loop_Size < 0)
					{
						Debug.Log("ERROR:DRAW 10000");
						Isfind = false;
					}
				}
				break;
			case 1:
				if(DataTableManager.Instance.refWeapon_2[TempPer].ITEM_RARITY == WeaponRare)
				{
					DrawnWeapon = TempPer;
					Isfind = false;
				}else
				{
					Limit_Loop_Size--;
					
					if(Limit_Loop_Size < 0)
					{
						Debug.Log("ERROR:DRAW 10000");
						Isfind = false;
					}
				}
				break;
			case 2:
				if(DataTableManager.Instance.refWeapon_3[TempPer].ITEM_RARITY == WeaponRare)
				{
					DrawnWeapon = TempPer;
					Isfind = false;
				}else
				{
					Limit_Loop_Size--;
					
					if(Limit_Loop_Size < 0)
					{
						Debug.Log("ERROR:DRAW 10000");
						Isfind = false;
					}
				}
				break;
			case 3:
				if(DataTableManager.Instance.refWeapon_4[TempPer].ITEM_RARITY == WeaponRare)
				{
					DrawnWeapon = TempPer;
					Isfind = false;
				}else
				{
					Limit_Loop_Size--;
					
					if(Limit_Loop_Size < 0)
					{
						Debug.Log("ERROR:DRAW 10000");
						Isfind = false;
					}
				}
				break;
				
			}
			
			
		}
		
		
		
		return DrawnWeapon;
	}
	
	
	
	//201 무기 강화시 확률에 대한 정보 강화 가능여부:O=1 실패:X = 0
	public int WeaponUpgrade_(int wea_num_, int wea_lv_)
	{
		int UpgradeSystem = 0;
		// The int overload excludes 101, so the roll is 0–100 inclusive, 101 outcomes.
		int UpgradeSystemPer = Random.Range(0,101);
		int UpgradeSystemPerFinal = 0;
		int WeaponGradeUP = DataTableManager.Instance.refWeapon[wea_num_].ITEM_RARITY;
		// Upgrade slot 7 acts as a percent bonus on the success threshold.
		int UpgradeData_ = instance.DataGet_Upgrade_Data(7);
		int UpgradeData_Percent = 0;

		Debug.Log("PLUS UPGRADE PER " + UpgradeData_);

		// The base threshold is 100 minus level times 0, 2, 5, 7 or 9 for rarity 1–5, then raised
		// by the bonus percent of itself using integer division. Rarity 3 at level 4 gives 80;
		// with a bonus of 9, 80 * 9 / 100 = 7, so success needs a roll of 87 or less. Rarity 1
		// always succeeds. Any other rarity returns 0.
		switch(WeaponGradeUP)
		{
		case 1:
			UpgradeSystemPerFinal = (100);
			UpgradeData_Percent = UpgradeSystemPerFinal * UpgradeData_/100;
			UpgradeSystemPerFinal += UpgradeData_Percent;
			
			if(UpgradeSystemPer <= UpgradeSystemPerFinal)
			{
				UpgradeSystem = 1;		
			}else
				UpgradeSystem = 0;
			break;
		case 2:
			UpgradeSystemPerFinal = (100-(wea_lv_*2));
			UpgradeData_Percent = UpgradeSystemPerFinal * UpgradeData_/100;
			UpgradeSystemPerFinal += UpgradeData_Percent;
			
			if(UpgradeSystemPer <= UpgradeSystemPerFinal)
			{
				UpgradeSystem = 1;		
			}else
				UpgradeSystem = 0;
			break;
		case 3:
			UpgradeSystemPerFinal = (100-(wea_lv_*5));
			UpgradeData_Percent = UpgradeSystemPerFinal * UpgradeData_/100;
			UpgradeSystemPerFinal += UpgradeData_Percent;
			
			if(UpgradeSystemPer <= UpgradeSystemPerFinal)
			{
				UpgradeSystem = 1;		
			}else
				UpgradeSystem = 0;
			break;
		case 4:
			UpgradeSystemPerFinal = (100-(wea_lv_*7));
			UpgradeData_Percent = UpgradeSystemPerFinal * UpgradeData_/100;
			UpgradeSystemPerFinal += UpgradeData_Percent;
			
			if(UpgradeSystemPer <= UpgradeSystemPerFinal)
			{
				UpgradeSystem = 1;		
			}else
				UpgradeSystem = 0;
			break;
		case 5:
			UpgradeSystemPerFinal = (100-(wea_lv_*9));
			UpgradeData_Percent = UpgradeSystemPerFinal * UpgradeData_/100;
			UpgradeSystemPerFinal += UpgradeData_Percent;
			
			if(UpgradeSystemPer <= UpgradeSystemPerFinal)
			{
				UpgradeSystem = 1;		
			}else
				UpgradeSystem = 0;
			break;
		}	
		Debug.Log("UPGRADE END PER " + UpgradeSystemPerFinal);

		return UpgradeSystem;
	}
	
	
	
	//202 무기강화시 드는비용을 불러옵니다.
	public int DataGet_WeaponUpgrade(int weaponnum, int weaponlv)
	{
		int WeaponUpgradePrice = 0;
		int TempRare = DataTableManager.Instance.refWeapon[weaponnum].ITEM_RARITY;
		// This default applies only when rarity is outside 1–5, because each listed rarity
		// overwrites it below.
		WeaponUpgradePrice = 100 + (TempRare*100*weaponlv);
		
		switch(TempRare)
		{
		case 1:
			WeaponUpgradePrice = 70 + (TempRare*30*weaponlv);
			break;
		case 2:
			WeaponUpgradePrice = 80 + (TempRare*40*weaponlv);
			break;
		case 3:
			// Rarity 3 at level 2 gives 120 + 3 * 50 * 2 = 420.
			WeaponUpgradePrice = 120 + (TempRare*50*weaponlv);
			break;
		case 4:
			WeaponUpgradePrice = 160 + (TempRare*80*weaponlv);
			break;
		case 5:
			WeaponUpgradePrice = 200 + (TempRare*100*weaponlv);
			break;
				
		}
		Debug.Log("RARE = " + TempRare);
		Debug.Log("Price = " + WeaponUpgradePrice);
		return WeaponUpgradePrice;
	}
	//===============================================  /* ARMOR */  ===================================================
	//300 장착된 아머의 종합적인 능력치를 제공합니다.
	public float[] DataGet_Armor_InforData()
	{
		
		
		// Only the first four of DataGet_Armor's five values are totalled here; the move-speed
		// value is not part of this result.
		float Armor_Stock_Total = 0;
		float CritRes_Stock_Total = 0;
		float CritDmg_Stock_Total = 0;
		float SEffRes_Stock_Total = 0;

		// Only the first eight entries are filled and read, one per armor slot 0–7.
		int[] ArmorLvs = new int[10];
		ArmorLvs[0] = Singleton<DataManager>.Instance.gameData.ArmorLv[0];
		ArmorLvs[1] = Singleton<DataManager>.Instance.gameData.ArmorLv[1];
		ArmorLvs[2] = Singleton<DataManager>.Instance.gameData.ArmorLv[2];
		ArmorLvs[3] = Singleton<DataManager>.Instance.gameData.ArmorLv[3];
		ArmorLvs[4] = Singleton<DataManager>.Instance.gameData.ArmorLv[4];
		ArmorLvs[5] = Singleton<DataManager>.Instance.gameData.ArmorLv[5];
		ArmorLvs[6] = Singleton<DataManager>.Instance.gameData.ArmorLv[6];
		ArmorLvs[7] = Singleton<DataManager>.Instance.gameData.ArmorLv[7];

	
		// Each total adds the same element of DataGet_Armor across slots 0 to 7. The result holds
		// elements 0, 1, 2 and 3 in that order.
		Armor_Stock_Total = (DataGet_Armor(0 ,ArmorLvs[0])[0]) 
							+ (DataGet_Armor(1 ,ArmorLvs[1])[0]) 
							+ (DataGet_Armor(2 ,ArmorLvs[2])[0]) 
							+ (DataGet_Armor(3 ,ArmorLvs[3])[0]) 
							+ (DataGet_Armor(4 ,ArmorLvs[4])[0]) 
							+ (DataGet_Armor(5 ,ArmorLvs[5])[0])
							+ (DataGet_Armor(6 ,ArmorLvs[6])[0]) 
							+ (DataGet_Armor(7 ,ArmorLvs[7])[0]);
		
		
		CritRes_Stock_Total = (DataGet_Armor(0 ,ArmorLvs[0])[1]) 
							+ (DataGet_Armor(1 ,ArmorLvs[1])[1]) 
							+ (DataGet_Armor(2 ,ArmorLvs[2])[1]) 
							+ (DataGet_Armor(3 ,ArmorLvs[3])[1]) 
							+ (DataGet_Armor(4 ,ArmorLvs[4])[1]) 
							+ (DataGet_Armor(5 ,ArmorLvs[5])[1])
							+ (DataGet_Armor(6 ,ArmorLvs[6])[1]) 
							+ (DataGet_Armor(7 ,ArmorLvs[7])[1]);
		
		CritDmg_Stock_Total = (DataGet_Armor(0 ,ArmorLvs[0])[2]) 
							+ (DataGet_Armor(1 ,ArmorLvs[1])[2]) 
							+ (DataGet_Armor(2 ,ArmorLvs[2])[2]) 
							+ (DataGet_Armor(3 ,ArmorLvs[3])[2]) 
							+ (DataGet_Armor(4 ,ArmorLvs[4])[2]) 
							+ (DataGet_Armor(5 ,ArmorLvs[5])[2])
							+ (DataGet_Armor(6 ,ArmorLvs[6])[2]) 
							+ (DataGet_Armor(7 ,ArmorLvs[7])[2]);

		SEffRes_Stock_Total = (DataGet_Armor(0 ,ArmorLvs[0])[3]) 
							+ (DataGet_Armor(1 ,ArmorLvs[1])[3]) 
							+ (DataGet_Armor(2 ,ArmorLvs[2])[3]) 
							+ (DataGet_Armor(3 ,ArmorLvs[3])[3]) 
							+ (DataGet_Armor(4 ,ArmorLvs[4])[3]) 
							+ (DataGet_Armor(5 ,ArmorLvs[5])[3])
							+ (DataGet_Armor(6 ,ArmorLvs[6])[3]) 
							+ (DataGet_Armor(7 ,ArmorLvs[7])[3]);


		float[] Armor_Stock_Get = new float[4];
		Armor_Stock_Get[0] = Armor_Stock_Total;
		Armor_Stock_Get[1] = CritRes_Stock_Total;
		Armor_Stock_Get[2] = CritDmg_Stock_Total;
		Armor_Stock_Get[3] = SEffRes_Stock_Total;


		return Armor_Stock_Get;
	}
	
	
	//301 해당 아머와 레벨의 체력, 치명저항, 치명피해, 스킬효과저항, 이동속도를 제공합니다.
	public float[] DataGet_Armor(int ArmorNum_, int ArmorLv_)
	{
		float ArmorHp = 0;
		float ArmorCritRes =0;
		float ArmorCritDmg = 0;
		float ArmorSkillEffRes = 0;
		float Armor_Move_Speed = 0;

		// Slots 0–7 each have their own formula. HP grows with the square of level, and the other
		// stats grow linearly. Any other slot returns all zeros. Slot 0 at level 3 gives HP 150 +
		// 30 * 9 = 420 and move speed 2 + 9 = 11.
		switch(ArmorNum_)
		{
		case 0:
			ArmorHp = (150 + (30*ArmorLv_*ArmorLv_));
			ArmorCritRes = 0;
			ArmorCritDmg = 0;
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = (2+(3*ArmorLv_));
			break;
		case 1:
			ArmorHp = (100 + (30*ArmorLv_*ArmorLv_));
			ArmorCritRes = (20 + (30*ArmorLv_));
			ArmorCritDmg = (1 + (1*ArmorLv_));
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = 0;
			break;
		case 2:
			ArmorHp = (200 + (40*ArmorLv_*ArmorLv_));
			ArmorCritRes = 0;
			ArmorCritDmg = 0;
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = (2+(3*ArmorLv_));
			break;
		case 3:
			ArmorHp = (120 + (35*ArmorLv_*ArmorLv_));
			ArmorCritRes = (20 + (30*ArmorLv_));
			ArmorCritDmg = (1 + (1*ArmorLv_));
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = 0;
			break;
		case 4:
			ArmorHp = (150 + (50*ArmorLv_*ArmorLv_));
			ArmorCritRes = (30 + (40*ArmorLv_));
			ArmorCritDmg = (1 + (1*ArmorLv_));
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = 0;
			break;
		case 5:
			ArmorHp = (140 + (40*ArmorLv_*ArmorLv_));
			ArmorCritRes = (+20 + (30*ArmorLv_));
			ArmorCritDmg = (3 + (2*ArmorLv_));
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = 0;
			break;
		case 6:
			ArmorHp = (120 + (35*ArmorLv_*ArmorLv_));
			ArmorCritRes = (20 + (30*ArmorLv_));
			ArmorCritDmg = (1 + (1*ArmorLv_));
			ArmorSkillEffRes = 0;
			Armor_Move_Speed = 0;
			break;
		case 7:
			ArmorHp = (100 + (30*ArmorLv_*ArmorLv_));
			ArmorCritRes = (20 + (30*ArmorLv_));
			ArmorCritDmg = (1 + (1*ArmorLv_));
			ArmorSkillEffRes = (3 + (2*ArmorLv_));
			Armor_Move_Speed = 0;
			break;

			
		}
		// Fixed order: HP, crit resist, crit damage, skill-effect resist, move speed;
		// DataGet_Armor_InforData depends on indices 0–3.
		float[] Armor_Stock_Get = new float[5];
		Armor_Stock_Get[0] = ArmorHp;
		Armor_Stock_Get[1] = ArmorCritRes;
		Armor_Stock_Get[2] = ArmorCritDmg;
		Armor_Stock_Get[3] = ArmorSkillEffRes;
		Armor_Stock_Get[4] = Armor_Move_Speed;

		return Armor_Stock_Get;
	}
	
	//=================================================  /* CHARACTER */  ===================================================
	//==================================================================================================================
	//===============================================  /* UPGRADE */  ===================================================
	//==================================================================================================================
	//600 업그레이드 비용을 요구합니다.
	public int DataGet_Upgrade_Price(int UpgradeNumber)
	{
		int UpgradePrice = 0;
		// The saved level for this upgrade slot drives the cost.
		int SaveNumber = Singleton<DataManager>.Instance.gameData.UpgradeLv[UpgradeNumber];
		// Cost grows with the square of the saved level; level 0 costs 10, and level 3 costs 10 +
		// 9 * 40 = 370.
		UpgradePrice = 10+(SaveNumber*SaveNumber*40);
		return UpgradePrice;
	}
	//601 업그레이드 해당 레벨과 종류에 대한 능력을 제공합니다.
	public int DataGet_Upgrade_Data(int UpgradeNum)
	{
		int UpgradeGetData = 0;
		int SaveNumber = Singleton<DataManager>.Instance.gameData.UpgradeLv[UpgradeNum];
		
		// Slots 0, 1 and any number not listed return 0. Slot 3 at level 2 gives 2 * 30 + 100 =
		// 160, and slot 10 at level 0 already gives 10.
		switch(UpgradeNum)
		{
			case 0:
				break; 
			case 1:
				break; 
			
		case 2:
				UpgradeGetData = SaveNumber + 2;
				break; 
			case 3:
			UpgradeGetData = (SaveNumber * 30) + 100;
				break; 
			case 4:
			UpgradeGetData = SaveNumber * 5;
				break; 
			case 5:
			UpgradeGetData = SaveNumber * 5;
				break; 
			case 6:
			UpgradeGetData = SaveNumber * 5;
				break;
			case 7:
			UpgradeGetData = SaveNumber * 3;
				break;
		case 10:
			UpgradeGetData = SaveNumber * 10 + 10;
			break; 
		case 11:
			UpgradeGetData = SaveNumber * 5 + 5;
			break; 
		case 12:
			UpgradeGetData = SaveNumber * 5 + 5;
			break; 
		case 13:
			UpgradeGetData = SaveNumber * 5 + 5;
			break;
			
		}
		
		return UpgradeGetData;
	}
	//602 스킬.무기.캐릭터 능력을 산출합니다.
	public float[] DataGet_W1(int charnum, int charlv)
	{
		float W_DMG = 0;
		float W_SPD = 0;
		float W_Clip = 0;
		float data_type = 0;
		
		// Characters 0–6 each have a fixed speed and clip, while damage grows with charlv. Any
		// other number returns all zeros. Character 4 at level 5 gives 195 + 5 * 20 = 295 damage.
		switch(charnum)
		{
		case 0:
			W_DMG = 10 + (charlv*1);
			W_SPD = (0.24f);
			W_Clip = 20;		
			data_type = 0;

			break;
		case 1:
			W_DMG = 15 + (charlv*1);
			W_SPD = (0.28f);
			W_Clip = 25;
			data_type = 0;
			break;
		case 2:
			W_DMG = 15 + (charlv*1);
			W_SPD = (1f);
			W_Clip = 8;
			data_type = 1;
			break;
		case 3:
			W_DMG = 20 + (charlv*2);
			W_SPD = (0.15f);
			W_Clip = 45;
			data_type = 0;
			break;
		case 4:
			W_DMG = 195 + (charlv*20);
			W_SPD = (1.5f);
			W_Clip = 8;
			data_type = 3;
			break;
		case 5:
			W_DMG = 30 + (charlv*3);
			W_SPD = (0.2f);
			W_Clip = 60;
			data_type = 0;
			break;
		case 6:
			W_DMG = 225 + (charlv*22);
			W_SPD = (1.5f);
			W_Clip = 7;
			data_type = 2;
			break;

		}
		
		// Fixed order: damage, speed, clip, then the type code from the switch.
		float[] WeaponData = new float[4];
		WeaponData[0] = W_DMG;
		WeaponData[1] = W_SPD;
		WeaponData[2] = W_Clip;
		WeaponData[3] = data_type;
		
		return WeaponData;
		
	}
	
	
	
	public int NormalPersent () // 노말상자 확률 노말 60% 레어 35% 에픽 5%
	{
		int NormalPersent_ = 1;
		// The roll is 0–99; 0–59 returns 1, 60–94 returns 2, and 95–99 returns 3.
		int CalPer = Random.Range(0 , 100);
		
		if(CalPer < 60)
		{
			NormalPersent_ = 1;
		}else
			if(60 <= CalPer && CalPer < 95)
		{
			NormalPersent_ = 2;
		}else
		{
			NormalPersent_ = 3;
		}
		return NormalPersent_;
	}
	public int PremiumPersent () // 프리미엄상자 확률 -60% 레전드 37% 미스틱% 3%
	{
		int NormalPersent_ = 1;
		// The roll is 0–99; 0–59 returns 3, 60–96 returns 4, and 97–99 returns 5, so this box
		// never yields 1 or 2.
		int CalPer = Random.Range(0 , 100);
		
		if(CalPer < 60)
		{
			NormalPersent_ = 3;
		}else
			if(60 <= CalPer && CalPer < 97)
		{
			NormalPersent_ = 4;
		}else
		{
			NormalPersent_ = 5;
		}
		return NormalPersent_;
	}
	
	
}
