/*
 * Escape plays the exit tween and requests the exit-game ad, but only while the first tween's
 * factor isn't exactly 1.
 */
using Midelio;
using UnityEngine;

public class Exit : MonoBehaviour {

	public SmartTween ExitTween;

	public void Escape()
	{
		if(ExitTween.Tweens [0].tweenFactor != 1) {
			ExitTween.PlayTween ();   
			ConsoliAds.Instance.ShowAd((int)AdType.ExitGame);         
		}                               
	}
}
