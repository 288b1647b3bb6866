/*
 * On click, plays sound effect 0 and loads the scene named NEXTSCENE.
 */
using UnityEngine;

public class Button_ToScene : MonoBehaviour
{
	public string NEXTSCENE;

	private void OnClick()
	{
		EffectManager.instance.AudioPlay(0);
		Application.LoadLevel(this.NEXTSCENE);
	}
}
