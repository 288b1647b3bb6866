/*
 * On start, saves a language index taken from the system language and starts a 15-second timer
 * that loads NEXTSCENE. It then downloads a JSON file from the baas.io file API, using the Android
 * or iOS file name. From that file it picks one of six image and URL pairs at random and shows the
 * downloaded image in uitexture. Any download error loads NEXTSCENE at once.
 */
using System;
using System.Collections;
using UnityEngine;
using SimpleJSON;

public class opernurl : MonoBehaviour
{

		int lang;
		public bool Android_Game;
		public string server_get;
		public string server_get_ios;
		private string uuid_img;
		private string url_game;
		private string severin;
		public UITexture uitexture;
	
public string NEXTSCENE;

void CheckLanguage()
{
		string mLan = Application.systemLanguage.ToString ();
					
		// Unlisted languages fall back to 0, as English does; for example "Korean" stores 1.
		if(mLan == "English")
			lang = 0;
		else if(mLan == "Korean")
			lang = 1;
		else if(mLan == "Japanese")
			lang = 2;
		else if(mLan == "Chinese")
			lang = 3;
		else
			lang = 0;
		
		PlayerPrefs.SetInt("Language", lang);
}
	
		IEnumerator Start()
		{
				print (Application.systemLanguage);
				CheckLanguage ();
				// Runs alongside the downloads below, so the scene still advances after 15 seconds
				// if they are slow.
				StartCoroutine ("AUTO_NEXT");
		//Example The URL to Get Data(WWW Use)
				if(Android_Game==true){
						severin = "https://api.baas.io/YOUR_BAAS_ID/YOUR_APP_ID/file/" + server_get;
				}else{
						severin  = "https://api.baas.io/YOUR_BAAS_ID/YOUR_APP_ID/file/" + server_get_ios;
				}
		//Call URL but Wait About Reply URL
				WWW wwwget = new WWW(severin);
		//Wait About Reply URL
				yield return wwwget;
		//Did't Error, Event Start
				if ( wwwget.error == null )
				{
						//Put Reply Results In JSONNODE var
						JSONNode data_get =	JSON.Parse(wwwget.text);
						//Random Number To Choose Database
						int Number_Random = UnityEngine.Random.Range(0, 6);
						// Integer Range(0, 6) excludes 6, so cases 0 to 5 map to key suffixes 1 to
						// 6; for example, 2 reads UUID_IMG_3 and URL_3 from the first entity.
						switch (Number_Random)
						{
						case 0:
								uuid_img = data_get["entities"][0]["UUID_IMG_1"];
								url_game = data_get["entities"][0]["URL_1"];
								break;
						case 1:
								uuid_img = data_get["entities"][0]["UUID_IMG_2"];
								url_game = data_get["entities"][0]["URL_2"];
								break;
						case 2:
								uuid_img = data_get["entities"][0]["UUID_IMG_3"];
								url_game = data_get["entities"][0]["URL_3"];
								break;
						case 3:
								uuid_img = data_get["entities"][0]["UUID_IMG_4"];
								url_game = data_get["entities"][0]["URL_4"];
								break;
						case 4:
								uuid_img = data_get["entities"][0]["UUID_IMG_5"];
								url_game = data_get["entities"][0]["URL_5"];
								break;
						case 5:
								uuid_img = data_get["entities"][0]["UUID_IMG_6"];
								url_game = data_get["entities"][0]["URL_6"];
								break;
						}
		//Call URL About img but Wait About Reply URL
						WWW img_set = new WWW("https://api.baas.io/YOUR_BAAS_ID/YOUR_APP_ID/file/"+uuid_img+"/data");
		//Wait About Reply URL
						yield return img_set;
						if(img_set.error == null){
								uitexture.mainTexture = img_set.texture ;
						} else
								Application.LoadLevel(NEXTSCENE);
				}
				else
				{
						Application.LoadLevel(NEXTSCENE);
				}
		}

IEnumerator AUTO_NEXT(){
		yield return new WaitForSeconds (15f);
		Application.LoadLevel (NEXTSCENE);
		Debug.Log("go next");
}

/// <summary>
/// Opens the link paired with the image chosen above.
/// </summary>
void intoad()
{
		Application.OpenURL (url_game);
}
void exitbtn()
{
		Application.LoadLevel (NEXTSCENE);
}

}
