/*
 * At start, picks the label font by saved language index and sets the text to the CSVNUM info-text
 * string.
 */
using UnityEngine;

public class Language_Set_Csv_infor : MonoBehaviour {
	public int CSVNUM;
	
	// Use this for initialization
	void Start () {
		int USER_Language = PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[USER_Language];
		GetComponent<UILabel>().text = string.Empty + DataTableManager.Instance.GetInfortextData(CSVNUM);
	}
}
