/*
 * Blanks five star sprites, then fills the first starnum of them, which should be 0 to 5.
 */
using UnityEngine;

public class SetGradeStar : MonoBehaviour {

	public UISprite[] Sprite_Star;

	public void SetStar(int starnum)
	{
		for(int i=0;i<5;i++)
		{
			Sprite_Star[i].spriteName = "star_empty";
		}
		for(int i=0;i<starnum;i++)
		{
			Sprite_Star[i].spriteName = "star_full";
		}
	}
}
