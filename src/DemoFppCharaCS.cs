using UnityEngine;

// 플레이어 캐릭터 : 조준 속도, 무기 교체, 피격, 아이템
public class DemoFppCharaCS : MonoBehaviour {

	public static DemoFppCharaCS instance;
	public static Animator PlayerAni_Static;

	public Animator PLAYERANI;

	public float horzAimSpeed;
	public float vertAimSpeed;
	public float zoomFovMin;

	public bool IsChange;
	public bool IsReload;

	public float Skill1_ColdDown;
	public float Skill3_ColdDown;
	public int S2_HAVE;

	void Awake()
	{
		instance = this;
		PlayerAni_Static = PLAYERANI;
	}

	// Bim_Script, GroundDie : the shield takes the damage first, then the hp.
	void damaged(int damage)
	{
		int left = damage - Game_Script.Shield;
		Game_Script.Shield = left > 0 ? 0 : -left;
		if(left > 0)
			Game_Script.Hp = left >= Game_Script.Hp ? 0 : Game_Script.Hp - left;

		if(Game_Script.Hp == 0 && Game_Script.GameState == 0)
			Game_Script.GameState = 9;
	}

	// Item_Material : one of material ITEMNUM
	void GETITEM(int itemNum)
	{
		Singleton<DataManager>.Instance.gameData.material[itemNum]++;
	}

	public void Heal_Player()
	{
		Game_Script.Hp = Game_Script.max_hp;
	}

	// The weapon of slot gunNum goes in hand, with its scope button, zoom and crosshair.
	public void SetChangeGun(int gunNum)
	{
		GunCS.instance.Damage = Game_Script.instance.DAMAGE[gunNum];
		Game_Script.instance.SETBTN_ETC(Game_Script.instance.SP[gunNum]);
		zoomFovMin = Game_Script.instance.SP_VALUE[gunNum];
		Game_Script.instance.SETUI_SPRITE_AIM(gunNum);
	}
}
