using UnityEngine;

public class Shop : MonoBehaviour {

	private TweenPosition _tween;
	public GameObject Children;

	// Use this for initialization
	void Start () {
		_tween = GetComponent<TweenPosition> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Children appear only while the position tween sits exactly at its end.
		if (_tween.tweenFactor == 1f) {
			Children.SetActive (true);	        
		} else {
			Children.SetActive (false);	        			
		}
	}
}
