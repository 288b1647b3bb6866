/*
 * When TestMode is set, Awake saves the chosen language to "Language" as 0–3 in enum order.
 * Because this runs in Awake, label scripts that read the key in Start see the new value.
 */
using UnityEngine;

public class Language_Test : MonoBehaviour {
	public bool TestMode;
	public enum TestMode_Language
	{
		English,
		Korean,
		Janpan,
		Chianese,
	};
	public TestMode_Language Language_;
	void Awake () {
	
		if(TestMode)
		{
			switch(Language_)
			{
			case TestMode_Language.English:
				
				PlayerPrefs.SetInt("Language", 0);
				break;
			case TestMode_Language.Korean:
				
				PlayerPrefs.SetInt("Language", 1);
				break;
			case TestMode_Language.Janpan:
				
				PlayerPrefs.SetInt("Language", 2);
				break;
			case TestMode_Language.Chianese:
				
				PlayerPrefs.SetInt("Language", 3);
				break;
			}
				
		}
	
	}

}
