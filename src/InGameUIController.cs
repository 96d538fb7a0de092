/*
 * Drives the in-game HUD from game events that are subscribed in Start and removed in OnDestroy.
 * It fills the speed and armor bars, shows the pause, won and lost panels, counts enemies down and
 * applies the sensitivity saved in PlayerPrefs to the player's flight controller. SetupUI has to
 * arrive before any speed or armor update, because it stores the maxima those updates divide by.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class InGameUIController : MonoBehaviour
{

	public WonPanel GameWonPanel;
	public LostPanel GameLostPanel;

	public GameObject PausePanel;
	public UI2DSprite SpeedUI;
	public UISlider ArmorUI;
    public UISlider SensitivitySlider;

	private float _maxSpeed;

	private int _maxArmor;

	public int _enemiesLeft;


	private float _startingTime;
	private bool _motherLevel;

    private UnitySampleAssets.Vehicles.Aeroplane.AeroplaneUserControl2Axis _controller;

	void Start ()
	{
		GameEvents.OnGameWon += GameWon;
		GameEvents.OnGameLost += GameLost;
		GameEvents.OnSpeedChange += SpeedChange;
		GameEvents.OnArmorChange += ArmorChange;
		GameEvents.OnSetupUI += SetupUI;
		GameEvents.OnEnemyDestroyed += EnemyDestroyed;
		Midelio.BFEventsGameFlow.OnPause += Pause;
		Midelio.BFEventsGameFlow.OnUnpause += UnPause;

		// The lost panel's coin rule measures play time from this moment.
		_startingTime = Time.time;
        SensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity", 0.8f);
    }

    /// <summary>
    /// Slider callback; _controller is assigned only in SetupUI, so before that the value is only
    /// saved, and SetupUI applies it.
    /// </summary>
    public void SensitivityChanged(float value)
    {
        PlayerPrefs.SetFloat("Sensitivity", value);
        if (_controller != null)
        {
            _controller.sensitivity = value;
        }
    }

	private void GameLost (StoryDTO dto)
	{
		if (GameLostPanel != null) {
			bool giveCoins;
			float elapsedTime = Time.time - _startingTime;
			// Coins are given only after strictly more than 60 seconds: losing at 45 s gives
			// false, at exactly 60 s false, and at 75 s true.
			if (elapsedTime > 60) {
				giveCoins = true;
			} else {
				giveCoins = false;
			}
			GameLostPanel.LoadInformation (dto, giveCoins);
		}
	}

	private void GameWon (StoryDTO dto)
	{
		if (GameWonPanel != null) {
			GameWonPanel.LoadInformation (dto);
		}
	}

	private void Pause ()
	{
		PausePanel.SetActive (true);
	}

	private void UnPause ()
	{
		PausePanel.SetActive (false);
	}

	private void OnDestroy ()
	{
		GameEvents.OnGameWon -= GameWon;
		GameEvents.OnGameLost -= GameLost;
		GameEvents.OnSpeedChange -= SpeedChange;
		GameEvents.OnArmorChange -= ArmorChange;
		GameEvents.OnSetupUI -= SetupUI;
		GameEvents.OnEnemyDestroyed -= EnemyDestroyed;
		Midelio.BFEventsGameFlow.OnPause -= Pause;
		Midelio.BFEventsGameFlow.OnUnpause -= UnPause;
	}

	
	/// <summary>
	/// Stores the maxima and the enemy count, then fills both bars to full; for example, an armor
	/// of 100 gives 100/100 = 1.
	/// </summary>
	private void SetupUI (float speed, int armor, int enemiesToKill, bool motherLevel)
	{
		_maxArmor = armor;
		_maxSpeed = speed;
		_enemiesLeft = enemiesToKill;
		_motherLevel = motherLevel;
		ArmorChange (_maxArmor);
		SpeedChange (_maxSpeed);

        // The player is looked up by its Player tag to reach its controller, which then gets the
        // saved sensitivity, or 0.8 if none is stored.
        GameObject player = null;

        while(player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        Debug.Log(player.name);
        _controller = player.GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneUserControl2Axis>();

        _controller.sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.8f);
	}

	private void SpeedChange (float speed)
	{
		// Fraction of the maximum from SetupUI; for example, 150 of 300 fills half the bar.
		SpeedUI.fillAmount = speed / _maxSpeed;
	}
	
	private void ArmorChange (int armor)
	{
		// Casting to float makes 50 of 100 give 0.5 rather than the integer 0.
		ArmorUI.value = (float)armor / (float)_maxArmor;
	}

	private void EnemyDestroyed (string enemyTag)
	{
		// On mother levels only enemies tagged EnemyMother count down, and no kill is recorded.
		if (_motherLevel) {
			Debug.Log("asdasd");
			if (enemyTag == "EnemyMother") {
				_enemiesLeft--;
			}
		} else {
			_enemiesLeft--;

            // Adds one to the lifetime Kills total and, when the local user is signed in, reports
            // the new total as a score.
            int kills = PlayerPrefs.GetInt("Kills", 0);

            PlayerPrefs.SetInt("Kills", kills + 1);

            if (Social.localUser.authenticated)
            {
                SeeIfReportScore("warfighter_topkills", "YOUR_LEADERBOARD_ID", kills + 1);
            }

		}
	}


    void SeeIfReportScore(string ios, string android, long score)
    {
        // Reports the score to the leaderboard passed as android, and the callback's result is
        // discarded.
        Social.ReportScore(score, android, (bool result) =>
        {
            return;
        });
    }
}
