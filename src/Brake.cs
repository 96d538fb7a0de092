/*
 * Button handlers that raise the brake event on press and on release.
 */
using UnityEngine;

public class Brake : MonoBehaviour {

	public void Press () {
		GameEvents.BrakePressed (true);
	}

	public void Release () {
		GameEvents.BrakePressed (false);	
	}
}
