/*
 * Turns this object every frame to face the first object tagged Player, which is found once in
 * Start.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour {

	private Transform _player;

	void Start () {
		_player = GameObject.FindGameObjectsWithTag ("Player") [0].transform;
	}

	void Update () {
		transform.LookAt (_player);
	}

}
