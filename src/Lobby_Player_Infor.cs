/*
 * Shows play time, formatted by DataBaseScript.SecondToTime, then kills, weapons obtained, level,
 * experience, best stage and head-shot count from the saved gameData, once on Start.
 */
using UnityEngine;

public class Lobby_Player_Infor: MonoBehaviour {
	
	public UILabel[] Label_Information;

	void Start () {
		SetUI_Infor();
	}
	
	/// <summary>
	/// The values are read only when the panel starts, so changes made while it is open do not
	/// appear until it is started again.
	/// </summary>
	void SetUI_Infor()
	{

		// 게임시간
		Label_Information[0].text = string.Empty+(DataBaseScript.instance.SecondToTime(Singleton<DataManager>.Instance.gameData.Infor_PlayTime));
		// 몬스터킬개수
		Label_Information[1].text = string.Empty+(Singleton<DataManager>.Instance.gameData.Infor_KillMonster);
		// 무기 획득수
		Label_Information[2].text = string.Empty+(Singleton<DataManager>.Instance.gameData.Infor_GetWeapons);

		// 플레이어 레벨
		Label_Information[3].text = string.Empty+(Singleton<DataManager>.Instance.gameData.playerLevel);
		// 플레이어 경험치
		Label_Information[4].text = string.Empty+(Singleton<DataManager>.Instance.gameData.playerExp);
		
		Label_Information[5].text = string.Empty+(Singleton<DataManager>.Instance.gameData.Maxstageclear);
		Label_Information[6].text = string.Empty+(Singleton<DataManager>.Instance.gameData.Infro_HeadShot);
		
	}
}
