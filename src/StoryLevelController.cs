/*
 * Runs a story level. LevelLoaded receives a StoryDTO and spawns each enemy group at spawn points
 * taken from a shrinking list, then spawns the player and sends the UI its starting values. Start
 * subscribes to the enemy-destroyed and player-destroyed events, and OnDestroy unsubscribes. A
 * kill count, or the death of the mother enemy, schedules a win three seconds later. The player's
 * death schedules a loss three seconds later. A win saves progress in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using Midelio;

public class StoryLevelController : GameController {
    public List<Transform> SpawnPositions;
    private StoryDTO storyDTO;

    /// <summary>
    /// Counts down on each enemy kill in non-mother levels. Reaching zero or below schedules the
    /// win.
    /// </summary>
    public int _enemiesToKill;

    public GameObject AsteroidPrefab;
    public int Amount = 20;

    public int MinScale;
    public int MaxScale;

    public int MinX;
    public int MaxX;
    public int MinY;
    public int MaxY;
    public int MinZ;
    public int MaxZ;

    private bool _motherLevel;

    void Start() {
        GameEvents.OnEnemyDestroyed += EnemyDestroyed;
        GameEvents.OnPlayerDestroyed += PlayerDestroyed;

        LoadAsteroids();

        // Sets timeScale to 1 so the level runs at normal speed.
        Time.timeScale = 1.0f;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Each scale axis is drawn independently, so an asteroid can be stretched, for example to (2,
    /// 5, 3).
    /// </summary>
    private void LoadAsteroids() {
        for (int i = 0; i < Amount; i++) {
            GameObject asteroid = Instantiate(AsteroidPrefab);

            float x = NGUITools.RandomRange(MinX, MaxX);
            float y = NGUITools.RandomRange(MinY, MaxY);
            float z = NGUITools.RandomRange(MinZ, MaxZ);

            float xscale = NGUITools.RandomRange(MinScale, MaxScale);
            float yscale = NGUITools.RandomRange(MinScale, MaxScale);
            float zscale = NGUITools.RandomRange(MinScale, MaxScale);

            asteroid.transform.localScale = new Vector3(xscale, yscale, zscale);
            asteroid.transform.position = new Vector3(x, y, z);
        }
    }

    private void PlayerDestroyed() {
        // The three-second delay lets the player's death play out before the loss is reported.
        Invoke("SendGameLostEvent", 3);
    }

    private void SendGameLostEvent() {
        GameEvents.GameLost(storyDTO);

        Screen.sleepTimeout = SleepTimeout.SystemSetting;           // Enable idle sleep again.
    }

	/// <summary>
	/// The level pointer advances only when the level just won is the current one, read with a
	/// default of 1. If CurrentLevel is 3, winning level 3 sets it to 4, while winning level 2
	/// leaves it at 3. CoinsPending is overwritten rather than added to.
	/// </summary>
	private void SendGameWonEvent(){
		if (PlayerPrefs.GetInt("CurrentLevel",1) == storyDTO.LevelNumber) {
			PlayerPrefs.SetInt("CurrentLevel",storyDTO.LevelNumber+1);
		}
		PlayerPrefs.SetInt("CoinsPending", storyDTO.DiamondsReward);

		GameEvents.GameWon(storyDTO);

        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (player != null) {
            Destroy(player);
        }

        Screen.sleepTimeout = SleepTimeout.SystemSetting;           // Enable idle sleep again.
    }

    /// <summary>
    /// In a mother level, only the "EnemyMother" tag triggers the win and other kills are ignored.
    /// In other levels every kill counts down.
    /// </summary>
    private void EnemyDestroyed(string enemyTag) {
        if (_motherLevel) {
            if (enemyTag == "EnemyMother") {
                Invoke("SendGameWonEvent", 3);
            }
        } else {
            _enemiesToKill--;

            if (_enemiesToKill <= 0) {
                Invoke("SendGameWonEvent", 3);
            }
        }

    }

    protected override void OnDestroy() {
        base.OnDestroy();

        // These must be removed because the static delegates would otherwise keep calling this
        // destroyed controller.
        GameEvents.OnEnemyDestroyed -= EnemyDestroyed;
        GameEvents.OnPlayerDestroyed -= PlayerDestroyed;
    }

    protected override void LevelLoaded(ISceneDTO obj) {
        storyDTO = (StoryDTO)obj;

        // A level with exactly two enemy groups is treated as a mother level.
        if (storyDTO.enemies.Length == 2) {
            _motherLevel = true;
        }

        for (int j = 0; j < storyDTO.enemies.Length; j++) {
            for (int i = 0; i < storyDTO.enemies[j].Amount; i++) {
                GameObject enemy = Instantiate(storyDTO.enemies[j].EnemyPrefab);
                enemy.transform.position = GetRandomSpawnPosition().position;
                enemy.GetComponent<EnemyPlane>().UpdateStats(storyDTO.enemies[j].EnemyStats);
                AIController enemyAI = enemy.GetComponent<AIController>();
                // The AI settings are copied now. AIController only starts its switching loop a
                // second after spawning, so these values are already in place when the loop
                // begins.
                if (enemyAI != null && enemyAI.enabled) {
                    enemyAI.SwitchTargetTimer = storyDTO.enemies[j].EnemyChasingTime;
                    enemyAI.ProbabiltyOfChasingPlayer = storyDTO.enemies[j].EnemyChasingProbability;
                }
            }
            // This is assigned after each group, so it ends up holding the Amount of the last
            // group.
            _enemiesToKill = storyDTO.enemies[j].Amount;
        }

        GameObject player = Instantiate(storyDTO.playerPrefab);
        player.transform.position = PlayerSpawnPoint.position;

        PlayerPlane playerPlane = player.GetComponentInChildren<PlayerPlane>();
        playerPlane.UpdateStats();
        GameEvents.SetupUI(playerPlane.Stats.Speed, playerPlane.Stats.Armor, _enemiesToKill, _motherLevel);
    }

    /// <summary>
    /// The chosen point is removed from the list so that no two spawns share it. The method returns
    /// null once the list is empty or missing.
    /// </summary>
    public Transform GetRandomSpawnPosition() {
        if ((SpawnPositions != null) && (SpawnPositions.Count > 0)) {
            Transform spawnPosition = SpawnPositions[Random.Range(0, SpawnPositions.Count)];
            SpawnPositions.Remove(spawnPosition);
            return spawnPosition;
        } else {
            return null;
        }
    }

    protected override void TryAgain() {
        // Reloads the current scene with the same StoryDTO, so the retry uses the same
        // configuration.
        Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(Application.loadedLevelName, storyDTO);
    }
}
