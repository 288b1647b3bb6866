/*
 * Runs a stage's enemy flow from a static instance: Awake reads difficulty and mode prefs, and
 * Start places the player and, in mode 0, counts every enemy of the stage and spawns its first
 * wave. In mission mode each KillMon call advances the wave's kill count and, once a wave is
 * emptied, the next one spawns two seconds later; Update compares total kills to the goal and sets
 * GameState to 10 nine seconds after it is met. In mode 1 Update spawns a random Survival_Monster
 * whenever Interval has elapsed and fewer than MaxMonsterNumber are alive, and KillMon lowers the
 * live count.
 */
using UnityEngine;
using System.Collections;

public class InGame_MapManager : MonoBehaviour {
	
	
	public static InGame_MapManager instance;
	
	/// <summary>
	/// One wave: each prefab in EnemyOb spawns once when the wave starts, so its length is the
	/// wave's kill target.
	/// </summary>
	[System.Serializable]
	public class EnemyWave
	{
		public string WAVENAME = "w";
		public GameObject[] EnemyOb;
		
	}
	
	/// <summary>
	/// One stage's design, chosen by the STAGE pref; EnemyLv is the base level before the
	/// difficulty bonus.
	/// </summary>
	[System.Serializable]
	public class EnemyManager
	{
		public string STAGENAME;
		public int EnemyLv;
		public EnemyWave[] EnemyW;
	}
	
	public GameObject StartPos;
	public GameObject PlayerOb;
	
	public GameObject[] EnemyPosition;
	
	[HideInInspector]public int GoalMonsterNumber;
	/// <summary>
	/// Static, so shared by all instances; reset in Start and raised by every kill in any mode.
	/// </summary>
	public static int KilledMonster;
	
	public EnemyManager[] LevelDesign;
	
	[HideInInspector]public int NowStage;
	[HideInInspector]public bool GameClear;
	
	[HideInInspector]public int MaxWave;
	[HideInInspector]public int WaveNumber;
	[HideInInspector]public int WaveGoal;
	[HideInInspector]public int WaveKill;
	
	
	//Survival Mode
		public GameObject[] Survival_Monster;
		public GameObject[] Survival_Boss;
		[HideInInspector]public int Difficult_Int;
		[HideInInspector]public int Mode_Int;
		
		
		
		[HideInInspector]public float StreamTime;
		/// <summary>
		/// Seconds since the last survival spawn; it advances only while GameState is 0, so pausing
		/// also holds back spawns.
		/// </summary>
		private float Interval_Stream;
		[HideInInspector]public float Interval;
		[HideInInspector]public int NowMonsterNumber;
		[HideInInspector]public int MaxMonsterNumber;
	// Use this for initialization
	void Awake()
	{
		instance = this;
		
		
		Difficult_Int = PlayerPrefs.GetInt("DIFFICULT");
		Mode_Int = PlayerPrefs.GetInt("MODE_TYPE");
	}
	
	void Start () 
	{
		
		PlayerOb.transform.position = StartPos.transform.position;
		NowStage= PlayerPrefs.GetInt("STAGE");
		WaveNumber= 0;
		KilledMonster = 0;
		StreamTime = 0;
		Interval_Stream = 0;
		NowMonsterNumber = 0;
		
		
		GameClear = false;
	
		// Only mode 0 builds enemies here; mode 1 spawns over time in Update, and modes 2 and 3
		// only log.
		switch(Mode_Int)
		{
			case 0: 
				CalGoalMonsterNum();//Mission Mode
				GenerateStage();//Mission Mode
				Debug.Log("STAGE " +  NowStage  + " START! - MISSION MODE");
				break;
				
			case 1:
				Debug.Log("STAGE " +  NowStage  + " START! - SURVIVAL MODE");
				break;
				
			case 2:
				Debug.Log("STAGE " +  NowStage  + " START! - SURVIVAL MODE");
				break;
				
			case 3:
				Debug.Log("STAGE " +  NowStage  + " START! - BOSS MODE");
				break;
		}
		
		
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		
		// StreamTime is the play time logged on clear; both timers stand still while GameState is
		// nonzero.
		if(Game_Script.GameState == 0)
		{
			StreamTime += Time.deltaTime;
			Interval_Stream += Time.deltaTime;
		}
		else
		{
			//Pause
		}
		
		switch(Mode_Int)
		{
			case 0: 
				CheckGameClear();//Mission Mode
				break;
				
			case 1:
				
				//MakeEnemy in  Unlimit Moode
				if(Interval <= Interval_Stream && NowMonsterNumber < MaxMonsterNumber)
				{
					GenerateEnemy_UnlimitMode();
					
					Interval_Stream = 0;
				}
				
				break;
		}
	
	}
	
	public void GameOver_Label()
	{
		switch(Mode_Int)
		{
			case 0: 
				
				break;
				
			case 1:	
				break;
				
			case 2:
				break;
		}
		
		
	}
	
	
	private void GenerateStage()
	{
		GenerateEnemy(NowStage,0);
	}
	
	
	
	
	//Generate Monster at start
	private void GenerateEnemy(int  stage_ , int wavenum_)
	{
		// Wave bookkeeping for CheckWaveClear: WaveGoal is this wave's prefab count and WaveKill
		// starts again at 0.
		MaxWave = LevelDesign[stage_].EnemyW.Length;
		WaveGoal = LevelDesign[stage_].EnemyW[wavenum_].EnemyOb.Length;
		WaveNumber = wavenum_;
		WaveKill =0;
		
		int FinalEnemyLv = LevelDesign[stage_].EnemyLv;
		
		// Each difficulty step adds 30 levels: base level 5 at difficulty 2 becomes 65; values
		// outside 0 to 4 keep the base level.
		switch(Difficult_Int)
		{
			case 0: 
				FinalEnemyLv  = FinalEnemyLv  + 0;break;
				
				
			case 1:
				FinalEnemyLv  = FinalEnemyLv  + 30;break;
				
			case 2:
				FinalEnemyLv  = FinalEnemyLv  + 60;break;
				
			case 3: 
				FinalEnemyLv  = FinalEnemyLv  + 90;break;
				
			case 4:
				FinalEnemyLv  = FinalEnemyLv  + 120;break;
		}
		
	
		for(int i =0 ; i < LevelDesign[stage_].EnemyW[wavenum_].EnemyOb.Length ; i ++)
		{
			int EnemyMaxPos = EnemyPosition.Length;
		
			// The integer Random.Range excludes its upper bound, so every spawn point can be
			// picked; the random offset of up to 1 unit on x and z spreads enemies sharing a
			// point.
			int RandomEnemyPos = Random.Range(0 , EnemyMaxPos);
			
			Vector3 EnemyPos;
			EnemyPos = new Vector3(Random.Range(-1f,1f) , 0 , Random.Range(-1f,1f));
			
			GameObject make_ob = Instantiate( LevelDesign[stage_].EnemyW[wavenum_].EnemyOb[i] , EnemyPosition[RandomEnemyPos].transform.position + EnemyPos , transform.rotation) as GameObject;
			
			// The level reaches the spawned enemy only if it has a GIVELV handler; otherwise the
			// message is ignored.
			make_ob.SendMessage("GIVELV" , FinalEnemyLv , SendMessageOptions.DontRequireReceiver);
			
		}	
		
	}
	
	
	
	/// <summary>
	/// After two seconds spawns the next wave and shows its 1-based number: WaveNumber 1 shows 2.
	/// </summary>
	private IEnumerator WaitGenerate()
	{
		yield return new WaitForSeconds(2f);
		
		WaveNumber++;
		GenerateEnemy(NowStage,WaveNumber);
		
		EffectManager.instance.SystemMessage( WaveNumber+ 1 + " "  + DataTableManager.Instance.GetLanguageData(176),5);
		
	}
	
	private void CheckWaveClear()
	{
		if(WaveGoal <= WaveKill)
		{
			// With 3 waves, clearing index 1 starts index 2, while clearing index 2 only logs the
			// clear and the play time.
			if(MaxWave > WaveNumber+ 1)
			{
				StartCoroutine("WaitGenerate");
			}
			else
			{
				Debug.Log("CLEAR");
				Debug.Log("Clear Time : " + StreamTime);
			}
			
		}
		else
		{
		}
	}
	
	
	
	
	
	
	
	
	public void KillMon()
	{
		// Counted before the mode switch, so the total that CheckGameClear compares includes every
		// kill.
		KilledMonster++;

		
		switch(Mode_Int)
		{
			case 0: 
				WaveKill++;
			 	CheckWaveClear();
				break;
				
			case 1:	
				NowMonsterNumber--;
			
				break;
				
			case 2:
				break;
		}
	}
	
	
	
	//Mission Mode SetInformation
	private void CalGoalMonsterNum()
	{
		// Sums enemies over all waves: waves of 4, 6 and 5 give a goal of 15.
		GoalMonsterNumber = 0;
		int CalMonNum = 0;
		
		for(int i =0 ; i < LevelDesign[NowStage].EnemyW.Length ; i++)
		{
			for(int j = 0 ; j < LevelDesign[NowStage].EnemyW[i].EnemyOb.Length;j++)
			{
				CalMonNum++;
			}
		}
		
		GoalMonsterNumber = CalMonNum;
		Debug.Log("GOAL = " + GoalMonsterNumber);
	}
	
	private void CheckGameClear()
	{
		if(GoalMonsterNumber <= KilledMonster)
		{
			// Update keeps calling this after the goal is met, so the flag stops the clear
			// coroutine from starting again each frame.
			if(!GameClear)
			{
				StartCoroutine("Game_Clear");
				GameClear  = true;
			}
					
		}	
	}
	
	private IEnumerator Game_Clear()
	{
		yield return new WaitForSeconds(9f);
		Game_Script.GameState = 10;
	}
	
	
	/// <summary>
	/// Expects x, y and z followed by a gold count in one array; the position is raised by 2 on y
	/// and the count is truncated to int.
	/// </summary>
	public void OutItemMake(float[] get_pos_goldnum)
	{
		Vector3 GetPos;
		
		GetPos.x = get_pos_goldnum[0];
		GetPos.y = get_pos_goldnum[1] + 2;
		GetPos.z = get_pos_goldnum[2];
		
		int get_gold_num_ =(int) get_pos_goldnum[3];
	}
	
	
	
	
	
	
	
	
	
	private void GenerateEnemy_UnlimitMode()
	{
		// Raised on spawn and lowered in KillMon, this keeps live monsters under MaxMonsterNumber.
		NowMonsterNumber++;
		
		int EnemyLvSetting;
		
		// Level grows by one per three kills with integer division: 10 kills give level 3.
		EnemyLvSetting = KilledMonster/3;
		
		int EnemyMaxPos = EnemyPosition.Length;
		int RandomEnemyPos = Random.Range(0 , EnemyMaxPos);
		
		int RandomEnemyNum = Random.Range(0 , Survival_Monster.Length);
		
		
		  
		
		Vector3 EnemyPos;
		EnemyPos = new Vector3(Random.Range(-1f,1f) , 0 , Random.Range(-1f,1f));
		
		GameObject make_ob = Instantiate( Survival_Monster[RandomEnemyNum] , EnemyPosition[RandomEnemyPos].transform.position + EnemyPos , transform.rotation) as GameObject;
		
		make_ob.SendMessage("GIVELV" , EnemyLvSetting , SendMessageOptions.DontRequireReceiver);
		
	
	}
	
	
	
	
}
