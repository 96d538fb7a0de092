using UnityEngine;

public class ShowBanner : MonoBehaviour {

    /// <summary>
    /// Requests the banner when the scene starts.
    /// </summary>
    void Start()
    {
        ConsoliAds.Instance.ShowAd((int)AdType.ShowBanner);
    }
	
	
}
