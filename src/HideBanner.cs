using UnityEngine;

public class HideBanner : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
}
