/*
 * Debug GUI buttons that log entries from the DataTableManager tables for the id set in idid.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public int idid;
	public string Name;
	// Use this for initialization
	void Start () {
	
	}

	void OnGUI()
	{
		if (GUI.Button (new Rect (0, 0, 100, 100), "ITEM NAME")) {
			// Reads refWeapon, which is the first weapon table after loading, and an id not
			// present throws KeyNotFoundException.
			Debug.Log( DataTableManager.Instance.refWeapon[idid].ITEM_NAME );
		}

		if (GUI.Button (new Rect (100, 0, 100, 100), "result")) {
			
		}
	

        if(GUI.Button(new Rect(100, 100, 100, 100), "Language"))
        {
            Debug.Log( DataTableManager.Instance.refLanguage[idid].EN);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].KO);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].RU);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].JP);
        }
	}
}
