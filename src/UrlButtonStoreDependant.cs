/*
 * When clicked, opens AndroidURL through the platform's URL handler.
 */
using UnityEngine;

public class UrlButtonStoreDependant : MonoBehaviour {

    public string AndroidURL;
    public string IosURL;
    public string WP8URL;
	
    void OnClick() {
        Application.OpenURL(AndroidURL);
	}

}
