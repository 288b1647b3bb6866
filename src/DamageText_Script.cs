/*
 * Shows an integer, converted to its decimal text, in one 3D TextMesh label.
 */
using UnityEngine;

public class DamageText_Script : MonoBehaviour {


	public TextMesh Label_DamageTextLabel;

	public void SetDamageText(int Damage_int)
	{
		Label_DamageTextLabel.text = string.Empty+Damage_int;
	}
}
