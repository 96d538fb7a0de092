/*
 * Acts as a static event hub. Senders call a wrapper method, which invokes the matching delegate
 * only when it has subscribers, so raising an event with no listeners does nothing. Listeners
 * attach with += and must detach with -= when they are destroyed. Static delegates outlive scene
 * loads, so a listener that stays attached keeps being called after its object is gone.
 */
using UnityEngine;

public static class GameEvents {
    /// <summary>
    /// The string is the destroyed enemy's tag. StoryLevelController checks it for "EnemyMother" to
    /// decide a mother level.
    /// </summary>
    public static System.Action<string> OnEnemyDestroyed;

    public static System.Action OnPlayerDestroyed;

    /// <summary>
    /// Carries the StoryDTO of the level that was won, so listeners can read its level number and
    /// reward.
    /// </summary>
    public static System.Action<StoryDTO> OnGameWon;

    public static System.Action<StoryDTO> OnGameLost;

    public static System.Action<int> OnPassedRing;

    public static System.Action OnTakeoff;

    public static System.Action<bool> OnBrakePressed;

    public static System.Action OnShoot;

    public static System.Action<int> OnCoinBalanceChange;

    public static System.Action<float> OnSpeedChange;

	public static System.Action<int> OnArmorChange;

    /// <summary>
    /// Arguments in order are the player's speed, the player's armor, the number of enemies to
    /// kill, and whether this is a mother level.
    /// </summary>
    public static System.Action<float, int, int, bool> OnSetupUI;

    public static System.Action<float> OnSensitivityChanged;
    
    public static void EnemyDestroyed(string tag) {
        if (OnEnemyDestroyed != null) {
            OnEnemyDestroyed(tag);
        }
    }

    public static void PlayerDestroyed() {
        if (OnPlayerDestroyed != null) {
            OnPlayerDestroyed();
        }
    }

    public static void GameWon(StoryDTO dto) {
        if (OnGameWon != null) {
            OnGameWon(dto);
        }
    }

    public static void GameLost(StoryDTO dto) {
        if (OnGameLost != null) {
            OnGameLost(dto);
        }
    }

    public static void PassedRing(int value) {
        if (OnPassedRing != null) {
            OnPassedRing(value);
        }
    }

    public static void Takeoff() {
        if (OnTakeoff != null) {
            OnTakeoff();
        }
    }

    public static void BrakePressed(bool isPressed) {
        if (OnBrakePressed != null) {
            OnBrakePressed(isPressed);
        }
    }

    public static void Shoot() {
        if (OnShoot != null) {
            OnShoot();
        }
    }

    public static void CoinBalanceChange(int value) {
        if (OnCoinBalanceChange != null) {
            OnCoinBalanceChange(value);
        }
    }

    public static void SpeedChange(float value) {
        if (OnSpeedChange != null) {
            OnSpeedChange(value);
        }
    }

	public static void ArmorChange(int value) {
		if (OnArmorChange != null) {
			OnArmorChange(value);
		}
	}

    public static void SetupUI(float speed, int armor, int enemiesToKill, bool motherLevel) {
        if (OnSetupUI != null) {
            OnSetupUI(speed, armor, enemiesToKill, motherLevel);
        }
    }

    public static void SensitivityChanged(float value) {
        if (OnSensitivityChanged != null) {
            OnSensitivityChanged(value);
        }
    }
}
