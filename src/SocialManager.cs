/*
 * Sends scores and achievement unlocks to Play Game Services through the Prime31 PlayGameServices
 * plugin, and opens its leaderboards. Leaderboard and achievement IDs come from inspector-filled
 * string arrays, picked by the caller's category and index. Every call first checks isSignedIn and
 * does nothing when the player is not signed in. Start publishes the component through the static
 * instance field, so callers cannot reach it before that Start has run.
 */
using UnityEngine;
public class SocialManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component has started; if several start, the
	/// last one to run is kept.
	/// </summary>
	public static SocialManager instance;

	/// <summary>
	/// Str_Mission, Str_S, Str_E and Str_B are read by both ViewRank and RankEnd, Str_Etc only by
	/// RankEnd, and Str_ACHEIVE only by AchieveEnd.
	/// </summary>
	public string[] Str_Mission;
	public string[] Str_S;
	public string[] Str_E;
	public string[] Str_B;
	public string[] Str_Etc;
	/// <summary>
	/// AchieveEnd reaches index 13, so this needs 14 entries for every case to work; RankEnd needs
	/// at least 3 in Str_Mission, 2 in Str_Etc, 4 in Str_S, 3 in Str_E and 1 in Str_B.
	/// </summary>
	public string[] Str_ACHEIVE;
	
	void Start()
	{
		instance = this;
	}

	
	/// <summary>
	/// ranktype_ picks the array (0 Str_Mission, 1 Str_S, 2 Str_E, 3 Str_B) and ranknum_ the entry
	/// in it, which must be below that array's length.
	/// </summary>
	public void ViewRank(int ranktype_,int ranknum_)
	{
		switch(ranktype_)
		{
		case 0:		// 미션
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.showLeaderboard (Str_Mission[ranknum_]);
			}
			break;
		case 1:		// 특별 미션
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.showLeaderboard (Str_S[ranknum_]);
			}
			break;
		case 2:		// port
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.showLeaderboard (Str_E[ranknum_]);
			}
			break;
		case 3:		// exp
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.showLeaderboard (Str_B[ranknum_]);
			}
			break;
		// Type 4 has no leaderboard; it and any value outside 0 to 4 return without showing
		// anything.
		case 4:		// etc
			break;
		}
	}
	// 랭킹 달성 처리
	public void RankEnd(int RankNum,int RankScore)
	{
		// RankNum is a fixed slot, not an array index: 0 to 2 go to Str_Mission, 3 and 4 to
		// Str_Etc, 5 to 8 to Str_S, 9 to 11 to Str_E and 12 to Str_B[0]; any other number submits
		// nothing. For example, RankEnd(10, 500) submits 500 to Str_E[1].
		switch(RankNum)
		{
		case 0:		// 미션 1
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_Mission [0], RankScore, string.Empty);
			}
			break;
		case 1:		// 미션 2
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_Mission [1], RankScore, string.Empty);
			}
			break;
		case 2:		// 미션 3
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_Mission [2], RankScore, string.Empty);
			}
			break;
		case 3:		// 총 코인
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_Etc [0], RankScore, string.Empty);
			}
			break;
		case 4:		// 레벨
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				// This slot ignores RankScore and submits the player level read from DataManager's
				// gameData at call time.
				int Levelinner = Singleton<DataManager> .Instance.gameData.playerLevel;

				Prime31.PlayGameServices.submitScore (Str_Etc [1], Levelinner, string.Empty);
			}
			break;
		case 5:		// 특별 미션 10-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_S [0], RankScore, string.Empty);
			}
			break;
		case 6:		// 특별 미션 20-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_S [1], RankScore, string.Empty);
			}
			break;
		case 7:
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_S [2], RankScore, string.Empty);
			}
			break;
		case 8:		// 특별 미션 30-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_S [3], RankScore, string.Empty);
			}
			break;
		case 9:		// 포트 10-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_E [0], RankScore, string.Empty);
			}
			break;
		case 10:	// 포트 20-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_E [1], RankScore, string.Empty);
			}
			break;
		case 11:	// 포트 30-30
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_E [2], RankScore, string.Empty);
			}
			break;
		case 12:	// EXP 1
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.submitScore (Str_B [0], RankScore, string.Empty);
			}
			break;
		}
	}
	/// <summary>
	/// Cases 0 to 13 all make the same unlockAchievement call on Str_ACHEIVE[AchieveNum], so the
	/// switch only acts as a range filter: numbers outside 0 to 13 do nothing.
	/// </summary>
	public void AchieveEnd(int AchieveNum)
	{
		switch(AchieveNum)
		{
		case 0:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 1:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 2:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 3:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 4:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 5:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 6:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 7:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 8:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 9:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 10:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 11:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 12:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;
		case 13:		
			if (Prime31.PlayGameServices.isSignedIn ()) 
			{
				Prime31.PlayGameServices.unlockAchievement (Str_ACHEIVE[AchieveNum], true);
			}
			break;


		}
	}
	



}
