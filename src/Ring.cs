/*
 * When the Player enters the trigger, the ring reports its Value and then deactivates itself, so
 * it counts only once.
 */
using UnityEngine;

public class Ring : MonoBehaviour {

	public int Value = 1;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{
			GameEvents.PassedRing(Value);
			gameObject.SetActive(false);
		}
	}
}
