/*
 * Any collider entering the trigger raises its tutorial step, after which the trigger deactivates
 * itself.
 */
using UnityEngine;

public class TriggerTutorial : MonoBehaviour {

	public int StepNumber;

	void OnTriggerEnter(Collider other){
		TutorialEvents.ShowStep (StepNumber);
		gameObject.SetActive (false);
	}

}
