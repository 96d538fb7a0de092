using UnityEngine;
using Midelio;

/// <summary>
/// Splash scene that hands over to the menu after a fixed wait.
/// </summary>
public class SplashController : MonoBehaviour {
    public GameObject CompanySplash;

    public float TimeToWait;

    public float DelayTime;

    void Start() {

        // Caps rendering at 60 frames per second from the first scene onward.
        Application.targetFrameRate = 60;

        ConsumeDelay();
    }

    private void ConsumeDelay() {
        // ChangeScene runs TimeToWait seconds after Start, and the company splash fades after DelayTime.
        Invoke("ChangeScene", TimeToWait);
        Invoke("HideCompanySplash", DelayTime);
    }

    private void HideCompanySplash() {
        TweenAlpha.Begin(CompanySplash, 0.5f, 0.0f);
    }

    private void ChangeScene() {
        Singleton<GeneralEventSystem>.Instance.LoadLevel("Menu");
    }
}
