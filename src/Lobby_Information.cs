/*
 * Fills nine lobby labels once on Start with stats of the first weapon in WeaponInven_1 slot 0, at
 * its upgrade level, plus skin abilities and two upgrade values from DataBaseScript.
 */
using UnityEngine;

public class Lobby_Information: MonoBehaviour {
	
	public UILabel[] Label_Information;

	void Start () {
		SetUI_Infor();
	}
	
	void SetUI_Infor()
	{
	// 무기 보유 버서스톤
	// 무기 보유 크리티컬


		int GetWeaponNum = Singleton<DataManager>.Instance.gameData.WeaponInven_1[0].WeaponNum;
		int GetWeaponLv = Singleton<DataManager>.Instance.gameData.WeaponInven_1[0].Lv;
		float[] GetDamage1 = DataBaseScript.instance.DataGet_Weapon(0, GetWeaponNum);
		// Each weapon level adds 10% of base value [4], and the result is divided by [5]; base 50,
		// Lv 2 and [5]=2 give (50+10)/2 = 30.
		int TDamage = (int)((GetDamage1[4]+(0.1f*GetDamage1[4]*GetWeaponLv))/GetDamage1[5]);	// 업그레이드 정보에대한 데미지 상승치 처리
		int[] GetAbil = DataBaseScript.instance.DataGet_SkinAbil();
		
		Label_Information[0].text = string.Empty+TDamage;
		// Base and bonus are truncated separately here, so base 50 at Lv 2 shows 60.
		Label_Information[1].text = string.Empty+((int)GetDamage1[4]+(int)(0.1f*GetDamage1[4]*GetWeaponLv));
		Label_Information[2].text = string.Empty+GetDamage1[5];
		Label_Information[3].text = string.Empty+(int)GetDamage1[6];
		Label_Information[4].text = string.Empty+ (GetAbil[0]);
		Label_Information[5].text = string.Empty+(GetAbil[1]);
		Label_Information[6].text = string.Empty+ (GetAbil[2]) + "%";
		// Upgrade entries 4 and 6 are shown with a percent sign added; the skin ability at index 2
		// above is shown the same way.
		Label_Information[7].text = string.Empty+(DataBaseScript.instance.DataGet_Upgrade_Data(4))+"%";
		Label_Information[8].text = string.Empty+(DataBaseScript.instance.DataGet_Upgrade_Data(6))+"%";
	}
}
