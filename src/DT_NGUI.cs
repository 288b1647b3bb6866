/*
 * Puts a caller-supplied string into one NGUI label, with no formatting and nothing stored.
 */
using UnityEngine;

public class DT_NGUI : MonoBehaviour {

	public UILabel Label_DamageTextLabel;


	public void SetDamageText(string GetData_)
	{
		Label_DamageTextLabel.text = string.Empty+GetData_;
	}
}
