/*
 * Shows a damage number on its TextMesh; SetUI is private, so it can only be reached by a
 * SendMessage call.
 */
using UnityEngine;

public class Text_Damage : MonoBehaviour {
	
	private void Start()
	{
		
	}

	void SetUI(int Damage) 
	{
		ThisText.text =  string.Empty + Damage;
	}
	
	public TextMesh ThisText;
}
