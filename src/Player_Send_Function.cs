/*
 * Sends totrans_teleport to MainSC; it is ignored if MainSC has no receiver.
 */
using UnityEngine;

public class Player_Send_Function : MonoBehaviour {
	
	public GameObject MainSC;
	
	public void SetTransMove()
	{
		MainSC.SendMessage("totrans_teleport",SendMessageOptions.DontRequireReceiver);
	}
	
	
}
