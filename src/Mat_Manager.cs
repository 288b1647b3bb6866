/*
 * Holds per-grade material requirements, two material fields each with a count, reached through
 * the static instance assigned in Awake.
 */
using UnityEngine;

public class Mat_Manager : MonoBehaviour {

	public static Mat_Manager instance;
	public AdvanceMatData[] AdvanceMatData_Manager;
	
	void Awake()
	{
		instance = this;
	}
	
	[System.Serializable]
	public class AdvanceMatData
	{	
		public string GRADE;
		public int mat1;
		public int mat2;
		public int mat1_num;
		public int mat2_num;
	}
}
