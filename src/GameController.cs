using UnityEngine;
using System.Collections;
using Midelio;

/// <summary>
/// Base of a level's controller: hands it GeneralEventSystem's config, and runs the flow buttons'
/// try again, back to menu, pause and resume.
/// </summary>
public abstract class GameController : MonoBehaviour {
    public Transform PlayerSpawnPoint;

    void Awake() {
        BFEventsGameFlow.OnPlayAgain += TryAgain;
        BFEventsGameFlow.OnGoToMenu += GoToMenu;
        BFEventsGameFlow.OnPause += Pause;
        BFEventsGameFlow.OnUnpause += Unpause;

        StartCoroutine(LoadConfig());
    }

    IEnumerator LoadConfig() {
        // Waits for the scene's Start calls, so the UI has subscribed to OnSetupUI.
        yield return new WaitForEndOfFrame();

        LevelLoaded(Singleton<GeneralEventSystem>.Instance.Config);
    }

    private void GoToMenu() {
        Singleton<GeneralEventSystem>.Instance.LoadLevel("Menu");
    }

    private void Pause() {
        Time.timeScale = 0f;
    }

    private void Unpause() {
        Time.timeScale = 1f;
    }

    protected virtual void OnDestroy() {
        BFEventsGameFlow.OnPlayAgain -= TryAgain;
        BFEventsGameFlow.OnGoToMenu -= GoToMenu;
        BFEventsGameFlow.OnPause -= Pause;
        BFEventsGameFlow.OnUnpause -= Unpause;
    }

    protected abstract void LevelLoaded(ISceneDTO obj);

    protected abstract void TryAgain();
}
