/*
 * Mirrors this object's enable state onto the optional Ship object.
 */
using UnityEngine;

public class ItemUI : MonoBehaviour {

	public GameObject Ship;

	void OnEnable () {
		if(Ship != null)
		{
			Ship.SetActive(true);
		}
	}

	void OnDisable()
	{
		if(Ship != null)
		{
			Ship.SetActive(false);
		}
	}
}
