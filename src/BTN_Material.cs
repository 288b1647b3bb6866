/*
 * On each enable, shows the saved count of material number thisnum in Label_Num_ as plain text.
 */
using UnityEngine;

public class BTN_Material : MonoBehaviour {

    public int thisnum;

    public UILabel Label_Num_;
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        SetUI();
    }

    void SetUI()
    {
        Label_Num_.text = "" + Singleton<DataManager>.Instance.gameData.material[thisnum];
    }
}
