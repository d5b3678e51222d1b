using UnityEngine;

/// <summary>
/// On the object "Animators": one Animator per skin, in the order of SelectSkin's buttons
/// (Default, Facebook, Street, Lolaldinho, Bulkk).
/// </summary>
public class ManageAnimatorSkins : MonoBehaviour {

	public Animator[] animators;
}
