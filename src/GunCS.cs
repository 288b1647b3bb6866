using UnityEngine;

// 손에 든 총 : 총알과 폭발이 생길 때 읽는 데미지
public class GunCS : MonoBehaviour {

	public static GunCS instance;

	public int Damage;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Damage = Game_Script.instance.DAMAGE[Game_Script.instance.State_Weapon];
	}
}
