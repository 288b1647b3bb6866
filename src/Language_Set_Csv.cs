/*
 * At start, picks the label font by saved language index and sets the text to the CSVNUM language
 * string, wrapped in PRI_STRING and BACK_STRING.
 */
using UnityEngine;

public class Language_Set_Csv : MonoBehaviour {
public int CSVNUM;
	public string PRI_STRING;
	public string BACK_STRING;
	// Use this for initialization
	void Start () {

		int USER_Language = PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[USER_Language];
		
		GetComponent<UILabel>().text = PRI_STRING + DataTableManager.Instance.GetLanguageData(CSVNUM) + BACK_STRING;
		
	}

}
