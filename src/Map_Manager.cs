/*
 * Holds per-map name and info text set in the inspector, reached through the static instance
 * assigned in Awake.
 */
using UnityEngine;

public class Map_Manager : MonoBehaviour {
	
	public static Map_Manager instance;
	
	public MapData[] MapData_Manager;
	
	public int MaxStageNumber;
	
	void Awake()
	{
		instance = this;
	}
	
	[System.Serializable]
	public class MapData
	{	
		public string MAPNAME;
		public string INFORTEXT;
	}
}
