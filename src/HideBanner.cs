using UnityEngine;

public class HideBanner : MonoBehaviour {
	// Use this for initialization
	void Start () {
		ConsoliAds.Instance.ShowAd((int)AdType.HideBanner);
	}
}
