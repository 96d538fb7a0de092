/*
 * When clicked, raises the same shoot event that the touch button raises.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {

	void OnClick () {
		GameEvents.Shoot ();
	}
}
