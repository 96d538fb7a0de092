using UnityEngine;

public class ShowBanner : MonoBehaviour {

    /// <summary>
    /// Start is empty, so this component requests no banner.
    /// </summary>
    void Start()
    {
    }
	
	
}
