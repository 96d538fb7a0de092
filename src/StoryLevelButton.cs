/*
 * A level-select button gated by the saved CurrentLevel, which is 1 if unset. Later levels have
 * their collider disabled and the current level shows Green. A click stores the inventory's ship
 * in the DTO and then loads SceneToLoad with it.
 */
using UnityEngine;
using Midelio;

public class StoryLevelButton : MonoBehaviour {

    public string SceneToLoad;

    [HideInInspector]
    public int LevelNumber;
    public GameObject Green;
    public StoryDTO StoryDto;

    void OnEnable()
    {
        LevelNumber = StoryDto.LevelNumber;
        var currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        if (LevelNumber > currentLevel)
        {
            GetComponent<Collider>().enabled = false;
        }
        else if (LevelNumber == currentLevel)
        {
            Green.SetActive(true);
        }
    }
	
	void OnClick () {
        StoryDto.playerPrefab = Singleton<InventoryController>.Instance.GetShip();
	    Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(SceneToLoad, StoryDto);
	}
}
