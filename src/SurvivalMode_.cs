/*
 * In mode 1 hands this object's enemy prefabs, spawn interval and monster cap to
 * InGame_MapManager, whose Update spawns with them; it reads the instance the manager sets in
 * Awake.
 */
using UnityEngine;

public class SurvivalMode_ : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		int Mode_Int = PlayerPrefs.GetInt("MODE_TYPE");
		
		if(Mode_Int == 1)
		{
			InGame_MapManager.instance.Survival_Monster = null;//Must do this Script
			InGame_MapManager.instance.Survival_Monster = EnemyObject;
			InGame_MapManager.instance.Interval = interval;
			InGame_MapManager.instance.MaxMonsterNumber = maxmonster;
			

		}
		
		
		
		
	}
	
	
	public GameObject[] EnemyObject;
	
	
	public int interval;
	public int maxmonster;
}
