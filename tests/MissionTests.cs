/*
 * End-to-end tests that drive the game scenes through the simulated engine and check the splash
 * timing, mission setup, win and loss flow, HUD values, saved preferences, shooting, the bullet
 * pool and enemy damage. Each test starts a mission with Fly, which returns the in-game UI, then
 * advances simulated time with EngineHost.Run or Step. Between time steps the tests inject hits,
 * clicks and touches. Time windows are checked from both sides: one run stops just before the
 * expected moment and a second run passes it.
 */
using System.Linq;
using Midelio;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Finds only objects with the given tag, so objects tagged "EnemyMother" are not counted
    /// unless that tag is passed.
    /// </summary>
    static GameObject[] Enemies(string tag = "Enemy")
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    [Fact]
    public void Splash_LoadsTheMenuAfterTimeToWait_AndFadesTheCompanySplashAfterDelayTime()
    {
        Application.LoadLevel("Splash");
        // The splash fade must not exist at 0.9 s but must exist by 1.1 s, so it starts between
        // those two times.
        EngineHost.Run(0.9f);
        Assert.Null(Object.FindObjectOfType<TweenAlpha>());
        EngineHost.Run(0.2f);
        var fade = Object.FindObjectOfType<TweenAlpha>();
        Assert.Equal(0f, fade.to);
        // By 2.8 s in total the fade has reached zero, but the menu must not load until somewhere
        // between 2.8 s and 3.1 s.
        EngineHost.Run(1.7f);
        Assert.Equal(0f, fade.value);
        Assert.Equal("Splash", Application.loadedLevelName);
        EngineHost.Run(0.3f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void MissionSetUp_PlacesEnemiesPlayerAndAsteroids_AndSetsUpTheHud()
    {
        var ui = Fly(1);

        var enemies = Enemies();
        Assert.Equal(3, enemies.Length);
        // Three distinct x values show that each enemy gets its own horizontal slot.
        Assert.Equal(3, enemies.Select(e => e.transform.position.x).Distinct().Count());
        Assert.All(enemies, e => Assert.Equal(120f, e.transform.position.y));
        Assert.All(enemies, e => Assert.Equal(60f, e.GetComponent<AeroplaneController>().maxEnginePower));
        Assert.All(enemies, e => Assert.Equal(5f, e.GetComponent<AIController>().SwitchTargetTimer));
        Assert.All(enemies, e => Assert.Equal(0.5f, e.GetComponent<AIController>().ProbabiltyOfChasingPlayer));
        Assert.Equal(new Vector3(0, 50, -200), GameObject.FindGameObjectWithTag("Player").transform.position);
        var asteroids = GameObject.FindGameObjectsWithTag("Asteroid");
        Assert.Equal(8, asteroids.Length);
        // Asteroid depth must fall between 100 and 900, and the scale between 1 and 5, so
        // placement and size can vary while staying inside these bounds.
        Assert.All(asteroids, a => Assert.InRange(a.transform.position.z, 100, 900));
        Assert.All(asteroids, a => Assert.InRange(a.transform.localScale.x, 1, 5));
        Assert.Equal(1f, ui.ArmorUI.value);
        Assert.Equal(1f, ui.SpeedUI.fillAmount);
        Assert.Equal(3, ui._enemiesLeft);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void LastKill_WinsAfterThreeSeconds_AndTheMenuButtonGoesBack()
    {
        var ui = Fly(1);
        foreach (var enemy in Enemies()) {
            Hit(enemy, "PlayerBullet", 100);
        }
        // Once the last kill lands, the win panel stays hidden at 2.9 s and appears by 3.1 s.
        EngineHost.Run(2.9f);
        Assert.False(ui.GameWonPanel.gameObject.activeSelf);
        EngineHost.Run(0.2f);

        Assert.True(ui.GameWonPanel.gameObject.activeSelf);
        Assert.Equal("100", ui.GameWonPanel.Reward.text);
        // Winning level 1 from a fresh start raises CurrentLevel to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(100, PlayerPrefs.GetInt("CoinsPending"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
        Click(Scenes.WonMenuButton);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void WinningAnEarlierLevel_KeepsCurrentLevel()
    {
        // A stored CurrentLevel above the won level must not be lowered: after winning level 1 it
        // stays at 3 and is not reset to 2.
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Fly(1);
        foreach (var enemy in Enemies()) {
            Hit(enemy, "PlayerBullet", 100);
        }
        EngineHost.Run(3.1f);

        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(100, PlayerPrefs.GetInt("CoinsPending"));
    }

    [Fact]
    public void MotherLevel_OnlyTheMotherKillWins_AndSavesNoKills()
    {
        var ui = Fly(2);
        foreach (var enemy in Enemies()) {
            Hit(enemy, "PlayerBullet", 100);
        }
        EngineHost.Run(3.1f);
        Assert.False(ui.GameWonPanel.gameObject.activeSelf);

        Hit(Enemies("EnemyMother").Single(), "PlayerBullet", 100);
        EngineHost.Run(3.1f);
        Assert.True(ui.GameWonPanel.gameObject.activeSelf);
        // Unlike level 1, where each kill adds to Kills, kills on the mother level leave the
        // counter at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Kills"));
    }

    [Fact]
    public void PlayerShotDown_LosesAfterThreeSeconds_AndTryAgainReloadsTheSameStory()
    {
        var ui = Fly(1);
        var story = Singleton<GeneralEventSystem>.Instance.Config;
        EngineHost.Run(1.1f);
        var player = GameObject.FindGameObjectWithTag("Player");
        // 60 damage leaves the player alive; the further 40 makes 100, which destroys the player.
        Hit(player, "EnemyBullet", 60);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        Hit(player, "EnemyBullet", 40);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        EngineHost.Run(2.9f);
        Assert.False(ui.GameLostPanel.gameObject.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(ui.GameLostPanel.gameObject.activeSelf);

        Click(Scenes.TryAgainButton);
        // One step lets the reloaded scene finish its setup before the level and spawns are
        // checked.
        EngineHost.Step();
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.Same(story, Singleton<GeneralEventSystem>.Instance.Config);
        Assert.Equal(3, Enemies().Length);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void EnemyShot_LowersTheArmorFillByItsDamage()
    {
        var ui = Fly(1);
        EngineHost.Run(1.1f);
        var shot = GameObject.FindGameObjectWithTag("EnemyBullet");
        GameObject.FindGameObjectWithTag("Player").SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());

        // One enemy shot lowers the armor fill from 1 to 0.9, so that shot is worth a tenth of
        // full armor.
        Assert.Equal(0.9f, ui.ArmorUI.value, 3);
        // The bullet is deactivated on impact rather than destroyed, so it can return to the pool.
        Assert.False(shot.activeSelf);
    }

    [Fact]
    public void Sensitivity_IsSavedAndAppliedToThePlayersControl()
    {
        var ui = Fly(1);
        Assert.Equal(0.8f, ui.SensitivitySlider.value);
        ui.SensitivityChanged(0.5f);
        Assert.Equal(0.5f, GameObject.FindGameObjectWithTag("Player").GetComponent<AeroplaneUserControl2Axis>().sensitivity);

        ui = Fly(1);
        Assert.Equal(0.5f, ui.SensitivitySlider.value);
        Assert.Equal(0.5f, GameObject.FindGameObjectWithTag("Player").GetComponent<AeroplaneUserControl2Axis>().sensitivity);

        // The slider calls back before SetupUI has found the player.
        LoadMenu();
        // The sensitivity change is sent before any step runs, and the player is checked only
        // after the step, so the value must be applied later.
        Click(Scenes.LevelButtons[0].gameObject);
        Object.FindObjectOfType<InGameUIController>().SensitivityChanged(0.3f);
        EngineHost.Step();
        Assert.Equal(0.3f, GameObject.FindGameObjectWithTag("Player").GetComponent<AeroplaneUserControl2Axis>().sensitivity);
    }

    [Fact]
    public void Pause_ShowsThePanelAndStopsTime_ResumeHidesIt()
    {
        var ui = Fly(1);
        Click(Scenes.PauseButton);
        float paused = Time.time;
        // Five seconds pass while paused, yet Time.time stays the same, and the player still
        // reports that it is taking off.
        EngineHost.Run(5f);

        Assert.True(ui.PausePanel.activeSelf);
        Assert.Equal(paused, Time.time);
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<AeroplaneUserControl2Axis>().IsTakingOff);
        Click(Scenes.ResumeButton);
        Assert.False(ui.PausePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Kill_IsSaved_AndReportedToTheLeaderboardOnlyWhenSignedIn()
    {
        var ui = Fly(1);
        var enemies = Enemies();
        Hit(enemies[0], "PlayerBullet", 100);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.Empty(Social.Reported);

        Social.localUser.authenticated = true;
        Hit(enemies[1], "PlayerBullet", 100);
        Assert.Equal(2, PlayerPrefs.GetInt("Kills"));
        // The reported value equals the running kill total of 2. The first kill is saved but not
        // reported, because the user was not signed in at that point.
        Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<string, double>("YOUR_LEADERBOARD_ID", 2) }, Social.Reported);
        Assert.Equal(1, ui._enemiesLeft);
    }

    [Fact]
    public void HoldingShoot_FiresNoMoreOftenThanTheFireRate()
    {
        Fly(1);
        // The touch near the lower right corner holds the shoot control down for the whole second.
        EngineHost.SetTouches(new Vector2(Screen.width - 80, 80));
        EngineHost.Run(1f);

        // One second of holding yields only 4 or 5 bullets, which caps the fire rate at about one
        // shot every 0.2 to 0.25 s. Each bullet carries 25 damage.
        Assert.InRange(GameObject.FindGameObjectsWithTag("PlayerBullet").Length, 4, 5);
        Assert.All(GameObject.FindGameObjectsWithTag("PlayerBullet"), s => Assert.Equal(25, s.GetComponent<Bullet>().Damage));
    }

    [Fact]
    public void Shot_GoesBackToThePoolAfterSecondsEnabled_AndIsReused()
    {
        Fly(1);
        GameEvents.Shoot();
        var shot = GameObject.FindGameObjectWithTag("PlayerBullet");
        // The shot is still active at 1.9 s and back in the pool by 2.1 s.
        EngineHost.Run(1.9f);
        Assert.True(shot.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(shot.activeSelf);

        // The next shot reuses the same pooled object rather than creating a new one.
        GameEvents.Shoot();
        Assert.True(shot.activeSelf);
    }

    [Fact]
    public void Enemy_DiesOnTheHitThatUsesUpItsArmor_AndOnlyToPlayerShots()
    {
        var ui = Fly(1);
        var enemy = Enemies()[0];
        // A 100-point enemy bullet hit does not kill an enemy. Neither does the first player shot,
        // which is used up on impact.
        Hit(enemy, "EnemyBullet", 100);
        GameEvents.Shoot();
        var shot = GameObject.FindGameObjectWithTag("PlayerBullet");
        enemy.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
        Assert.False(shot.activeSelf);
        Assert.False(enemy == null);

        EngineHost.Run(0.3f);
        GameEvents.Shoot();
        enemy.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("PlayerBullet").GetComponent<Collider>());
        Assert.True(enemy == null);
        Assert.Equal(2, ui._enemiesLeft);
    }
}
