/*
 * Shows the ad numbered SequenceNumber when the object is enabled, or only on click when Onclick
 * is set.
 */
using UnityEngine;

public class ShowAds : MonoBehaviour {

    public int SequenceNumber;
    public bool Onclick;

	void OnEnable () {
        if (!Onclick)
        {
            ConsoliAds.Instance.ShowAd(SequenceNumber);
        }
	}
	
	void OnClick () {
        if (Onclick)
        {
            ConsoliAds.Instance.ShowAd(SequenceNumber);
        }
	}
}
