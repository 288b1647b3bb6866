/*
 * Fades an NGUI sprite's alpha over TransTime seconds and then loads NextScne. FadeIn raises alpha
 * from 0 to 1 and loads at once; FadeOut lowers it from 1 to 0, then GOnext waits WaitTime before
 * loading. Update writes AlphaFloat to the sprite every frame in every mode.
 */
using UnityEngine;
using System.Collections;

public class NextScene_Alpha : MonoBehaviour {

	/// <summary>
	/// R3 is the idle state GOnext switches to; R4 has no handling, and in both, alpha stays where
	/// it was.
	/// </summary>
	public enum TYPE {FadeIn=0, FadeOut,R3,R4  }

	UISprite ThisSprite;
	public float TransTime;
	public float WaitTime;
	public string NextScne;

	public TYPE ThisType;

	Color ThisColor;

	float AlphaFloat;
	bool UseIt;

	void Start () {
		ThisSprite = GetComponent<UISprite>();
		ThisColor = ThisSprite.color;
		UseIt = false;
	
		switch(ThisType)
		{
		case TYPE.FadeIn:
			AlphaFloat = 0;
			break;
		case TYPE.FadeOut:
			AlphaFloat = 1;
			break;
		}


	}

	IEnumerator GOnext()
	{
		// Switching to R3 stops Update from calling either fade method while the coroutine waits.
		ThisType = TYPE.R3;
		yield return new WaitForSeconds(WaitTime);
		Application.LoadLevel(NextScne);
	}

	// Update is called once per frame
	void Update () {
		switch(ThisType)
		{
		case TYPE.FadeIn:
			FadeIn_Funtion();
			break;
		case TYPE.FadeOut:
			FadeOut_Funtion();
			break;
		case TYPE.R3:
			
			break;
		}
		ThisColor.a = AlphaFloat;
		ThisSprite.color = ThisColor;
	}

	void FadeIn_Funtion()
	{
		if(!UseIt)
		{
			// Each frame adds deltaTime/TransTime, so with TransTime 2 alpha reaches 1 after about
			// 2 seconds.
			AlphaFloat += Time.deltaTime / TransTime;
			if(AlphaFloat >=1)
			{
				Debug.Log("페이드인 끝.");
				Application.LoadLevel(NextScne);
				// UseIt stops the scene load from being triggered again on later frames before the
				// scene changes.
				UseIt = true;
			}
		}
	}
	void FadeOut_Funtion()
	{
		if(!UseIt)
		{
			AlphaFloat -= Time.deltaTime / TransTime;
			if(AlphaFloat <=0)
			{
				Debug.Log("페이드아웃 끝.");
				StartCoroutine("GOnext");
				UseIt = true;
			}
		}
	}
}
