/*
 * On click, loads SceneToLoad through GeneralEventSystem with TrainingDto as its config.
 */
using Midelio;
using UnityEngine;

public class TrainingLevelButton : MonoBehaviour {

	public string SceneToLoad;
	
    public TrainingLevelDTO TrainingDto;

	void OnClick () {
	   GeneralEventSystem.Instance.LoadLevelWithConfig(SceneToLoad, TrainingDto);
	}
}
