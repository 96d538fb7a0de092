using System;
using Midelio;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, no listeners on the event hubs and the example's scenes.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineHost.Reset();
        foreach (var hub in new[] { typeof(GameEvents), typeof(TutorialEvents), typeof(BFEventsGameFlow), typeof(Store) }) {
            foreach (var field in hub.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
                if (typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
            }
        }
        Scenes.Register();
    }

    protected static void LoadMenu()
    {
        Singleton<GeneralEventSystem>.Instance.LoadLevel("Menu");
    }

    /// <summary>
    /// Clicks the level's button on the map and runs the level's first frame.
    /// </summary>
    protected static InGameUIController Fly(int level)
    {
        LoadMenu();
        Click(Scenes.LevelButtons[level - 1].gameObject);
        EngineHost.Step();
        return UnityEngine.Object.FindObjectOfType<InGameUIController>();
    }

    protected static void Click(GameObject button)
    {
        button.SendMessage("OnClick");
    }

    /// <summary>
    /// A shot from the pool with this tag and damage enters the target's trigger.
    /// </summary>
    protected static GameObject Hit(GameObject target, string tag, int damage)
    {
        var prefab = tag == "PlayerBullet" ? Scenes.PlayerShot : Scenes.EnemyShot;
        var shot = F3DPool.instance.Spawn(prefab.transform, target.transform.position);
        shot.GetComponent<Bullet>().Damage = damage;
        target.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
        return shot.gameObject;
    }

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }
}
