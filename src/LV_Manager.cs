/*
 * Converts total experience to a level capped at 30, and gives the experience span and progress
 * within a level.
 */
using UnityEngine;
public class LV_Manager : MonoBehaviour {

	public static LV_Manager instance;

	void Awake()
	{
		instance = this;


	}

	
	public int lv_Cal(double exp)
	{
		// Level n starts at 100(n²−1) experience: 0→1, 300→2, 800→3; the cap is reached from
		// 89900.
		float lvl = Mathf.Sqrt ((((float)exp + 100)*0.01f));
		int lv = (int)lvl;
		if(lv > 30)
		{
			lv = 30;
		}

		return lv;
		
	}




	// now max
	public double now_max_exp_cal(int lv)
	{
		// Equals 100((lv+1)²−lv²); for lv 2 that is 500, from 300 up to 800.
		double now_max_exp = 100 + 200*lv;
		return now_max_exp;

	}
	// now current
	public double now_exp_cal(double exp, int lv)
	{
		// Experience gained within the current level; exp 450 at lv 2 gives 150.
		return  exp - (100 * ((lv*lv)-1));
	}

}
