/*
 * On Start, shows a random loading tip from IDs 100–110; the upper bound of Random.Range is
 * exclusive for integers.
 */
using UnityEngine;

public class TipText : MonoBehaviour {

	// 로딩화면의 팁 100 ~ 110
	public UILabel Label_TipText;

	void Start () {
		int RandomNum = Random.Range(100, 111);
		Label_TipText.text = DataTableManager.Instance.GetInfortextData(RandomNum);
	}
}
