/*
 * Sets its UILabel's text; the method name matches the message EffectManager.SystemMessage sends.
 */
using UnityEngine;

public class Label_Message : MonoBehaviour {
	public UILabel Label_This;
	
	public void SetLabelMessage(string GetStringData)
	{
		Label_This.text = string.Empty + GetStringData;
	}
}
