/*
 * At start, copies the reward history from RewardManager into ten labels, and goes back to
 * BackScene when Escape is pressed.
 */
using UnityEngine;

public class RewardScene : MonoBehaviour 
{
	
	public string BackScene;
	
	private string[] REWARDSTRING = new string[10];	
	
	public UILabel[] Label_Reard = new UILabel[10];
	
	void Start()
	{
		SetUI();
	}
	
	void SetUI()
	{
		// Needs all ten Label_Reard entries assigned and RewardManager.instance already set.
		for(int i = 0; i < 10; i++)
		{
			REWARDSTRING[i] = RewardManager.instance.DebugText[i];
			Label_Reard[i].text = "" + REWARDSTRING[i];
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(BackScene);
		}
	}
	
	void Toback()
	{
		// Turns off RewardManager's on-screen history overlay.
		RewardManager.instance.ShowText = false;
	}
}
