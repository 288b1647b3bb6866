/*
 * Each time the object is enabled, plays the assigned clip from its Animation component at
 * Animation_Speed, stopping any other clips.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {

	public AnimationClip Animation_Move;

	string Animation_Name;

	public float Animation_Speed;

	void OnEnable()
	{

		// 인벤 정보 이동
		StarAnimation();
	}

	void StarAnimation()
	{
		// A speed of 0 is treated as 1, so an unset inspector value still plays normally.
		if(Animation_Speed == 0)
		{
			Animation_Speed = 1;
		}


		Animation_Name = Animation_Move.name;
		GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		GetComponent<Animation>().Play(Animation_Name, PlayMode.StopAll);
	}
	
}
