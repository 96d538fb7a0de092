using System;
using System.Linq;
using Midelio;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// The start: the host's part of Unity. It loads the splash and plays to a won mission and back to
/// the menu, clicking, touching and sending the shots' trigger hits as the player and physics would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Application.LoadLevel("Splash");
        Print("splash shown");
        EngineHost.Run(1.5f);
        Print("company splash alpha " + UnityEngine.Object.FindObjectOfType<TweenAlpha>().value.ToString("0.00"));
        EngineHost.Run(1.6f);
        Print("coins " + Singleton<InventoryController>.Instance.GetCoins() + ", " + LevelMap());

        Scenes.LevelButtons[0].gameObject.SendMessage("OnClick");
        EngineHost.Step();
        var ui = UnityEngine.Object.FindObjectOfType<InGameUIController>();
        var player = GameObject.FindGameObjectWithTag("Player");
        Print("mission " + PlayerPrefs.GetInt("CurrentLevel", 1) + " with " + player.name + ", enemies left " + ui._enemiesLeft
            + ", armor fill " + ui.ArmorUI.value + ", speed fill " + ui.SpeedUI.fillAmount);

        bool tookOff = false;
        GameEvents.OnTakeoff += () => tookOff = true;
        while (!tookOff) {
            EngineHost.Step();
        }
        Print("takeoff done, engine power " + player.GetComponent<AeroplaneController>().maxEnginePower);
        while (GameObject.FindGameObjectWithTag("EnemyBullet") == null) {
            EngineHost.Step();
        }
        player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("EnemyBullet").GetComponent<Collider>());
        Print("hit by an enemy shot, armor fill " + ui.ArmorUI.value.ToString("0.00"));

        EngineHost.SetTouches(new Vector2(Screen.width - 80, 80));
        int shots = 0;
        while (GameObject.FindGameObjectWithTag("Enemy") != null) {
            EngineHost.Step();
            foreach (var shot in GameObject.FindGameObjectsWithTag("PlayerBullet")) {
                var enemy = GameObject.FindGameObjectWithTag("Enemy");
                if (enemy == null) break;
                enemy.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
                shots++;
            }
        }
        EngineHost.SetTouches();
        Print("all enemies down after " + shots + " hits, enemies left " + ui._enemiesLeft);

        while (!ui.GameWonPanel.gameObject.activeSelf) {
            EngineHost.Step();
        }
        Print("mission won, reward " + ui.GameWonPanel.Reward.text + ", CurrentLevel " + PlayerPrefs.GetInt("CurrentLevel", 1));

        Scenes.WonMenuButton.SendMessage("OnClick");
        EngineHost.Step();
        Print("coins " + Singleton<InventoryController>.Instance.GetCoins() + ", " + LevelMap());
    }

    static string LevelMap()
    {
        return "clickable levels: " + string.Join(" ", Scenes.LevelButtons
            .Where(b => b.GetComponent<Collider>().enabled)
            .Select(b => b.LevelNumber + (b.Green.activeSelf ? " (current)" : "")));
    }

    static void Print(string text)
    {
        Console.WriteLine("[" + Time.time.ToString("0.00") + "s " + Application.loadedLevelName + "] " + text);
    }
}
