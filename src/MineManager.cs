using UnityEngine;

// 광산 : 씬이 바뀌어도 채굴은 계속된다
public class MineManager : Singleton<MineManager> {

	public bool Mine_Active;
	public int GetGem;
	public int MaxGetGem;
	public float StreamInterval;
	public float GetInterval;

	void Awake()
	{
		GetGem = PlayerPrefs.GetInt("MineGem");
		SetMine();
	}

	// UpgradeLv[0] : 속도, UpgradeLv[1] : 최대 보석
	public void SetMine()
	{
		GetInterval = 60 - 5 * Singleton<DataManager>.Instance.gameData.UpgradeLv[0];
		MaxGetGem = 10 + 5 * Singleton<DataManager>.Instance.gameData.UpgradeLv[1];
	}

	void Update()
	{
		Dig(Time.deltaTime);
	}

	public void TouchMine()
	{
		Dig(1f);
	}

	// A gem comes each GetInterval seconds of digging, up to MaxGetGem.
	void Dig(float seconds)
	{
		if(Mine_Active && GetGem < MaxGetGem)
		{
			StreamInterval += seconds;
			if(StreamInterval >= GetInterval)
			{
				StreamInterval = 0;
				GetGem++;
				PlayerPrefs.SetInt("MineGem", GetGem);
			}
		}
	}
}
