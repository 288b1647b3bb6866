/*
 * Spawns monsters at random Mon_Pos points every Interval seconds while the live count is below
 * MaxMonsterNumber, picking prefabs from a window of MonsterOb that moves to higher indices as
 * more are made. The live count and state are static, so other scripts can read and change them.
 */
using UnityEngine;

public class SurvivalMode : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		Survival_State = 0;
		Interval_Stream = 0;
		
		MakeNumber = 0;
		
		NowMonsterNumber = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the timer pauses; the spawn check below still runs every frame.
		if(Game_Script.GameState == 0)
			Interval_Stream += Time.deltaTime;
		
		
		// Reset only after a spawn, so at the cap the next spawn follows as soon as the live count
		// drops.
		if(Interval <= Interval_Stream && NowMonsterNumber < MaxMonsterNumber)
		{
			MakeMonster();
			
			Interval_Stream = 0;
		}
	
	
	}
	
	
	private void MakeMonster()
	{
		int R_Mon_Pos = 0;
		
		R_Mon_Pos = Random.Range(0 , Mon_Pos.Length);
		
		// Integer Random.Range excludes its max, so the first tier picks MonsterOb 0 to 2 and
		// neighboring tiers share one index, as tier two uses 2 to 4; the last tier needs
		// MonsterOb to hold at least 20 entries.
		if(MakeNumber < 8)
		{
			Instantiate(MonsterOb[Random.Range(0,3 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >=8 && MakeNumber < 15)
		{
			Instantiate(MonsterOb[Random.Range(2 , 5 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >=15 && MakeNumber < 22)
		{
			Instantiate(MonsterOb[Random.Range(4 , 7 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >= 22 && MakeNumber < 30)
		{
			Instantiate(MonsterOb[Random.Range(6 , 10 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >= 30 && MakeNumber < 36)
		{
			Instantiate(MonsterOb[Random.Range(9 , 12 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >= 36 && MakeNumber < 45)
		{
			Instantiate(MonsterOb[Random.Range(11 , 15 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >= 45 && MakeNumber < 55)
		{
			Instantiate(MonsterOb[Random.Range(14 , 17 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		else if(MakeNumber >= 55 )
		{
			Instantiate(MonsterOb[Random.Range(16 , 20 )] , Mon_Pos[R_Mon_Pos].transform.position , transform.rotation);
		}
		
		// MakeNumber counts every spawn made, so tiers keep advancing as monsters die: MakeNumber
		// 7, the eighth spawn, is the last of tier one.
		MakeNumber++;
		NowMonsterNumber++;
	}
	
	
	public GameObject[] MonsterOb;
	public GameObject[] Mon_Pos;
	
	public int MaxMonsterNumber;
	
	public float Interval;
	private float Interval_Stream;
	
	private int MakeNumber;
	
	public static int NowMonsterNumber;
	
	public static int Survival_State;
}
