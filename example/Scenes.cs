using System.Collections.Generic;
using Midelio;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// The game's scenes and prefabs as the editor would hold them, built in code: the splash, the menu
/// with the plane shop and the level map, and the story level.
/// </summary>
public static class Scenes
{
    public static GameObject PlayerShot, EnemyShot, Enemy, Mother, Asteroid;
    public static GameObject[][] PlayerPlanes;
    public static StoryLevelButton[] LevelButtons;
    public static ShopController Shop;
    public static GameObject PauseButton, ResumeButton, TryAgainButton, WonMenuButton;

    public static void Register()
    {
        PlayerShot = EngineHost.Prefab(() => Shot("PlayerBullet"));
        EnemyShot = EngineHost.Prefab(() => Shot("EnemyBullet"));
        Enemy = EngineHost.Prefab(() => EnemyPlane("Enemy"));
        Mother = EngineHost.Prefab(() => EnemyPlane("EnemyMother"));
        Asteroid = EngineHost.Prefab(() => new GameObject("Asteroid") { tag = "Asteroid" });
        PlayerPlanes = new[] {
            new[] { EngineHost.Prefab(() => PlayerPlane("Falcon 0", 80, 100)), EngineHost.Prefab(() => PlayerPlane("Falcon 1", 80, 100)) },
            new[] { EngineHost.Prefab(() => PlayerPlane("Hawk 0", 95, 160)), EngineHost.Prefab(() => PlayerPlane("Hawk 1", 95, 160)) }
        };
        EngineHost.RegisterScene("Splash", BuildSplash);
        EngineHost.RegisterScene("Menu", BuildMenu);
        EngineHost.RegisterScene("Level", BuildLevel);
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    static GameObject Shot(string tag)
    {
        var shot = new GameObject(tag) { tag = tag };
        shot.AddComponent<Collider>();
        shot.AddComponent<Bullet>();
        shot.AddComponent<DespawnAfterSeconds>().SecondsEnabled = 2f;
        return shot;
    }

    static GameObject EnemyPlane(string tag)
    {
        var enemy = new GameObject(tag) { tag = tag };
        enemy.AddComponent<Collider>();
        enemy.AddComponent<AeroplaneController>();
        enemy.AddComponent<AeroplaneAiControl>();
        enemy.AddComponent<EnemyPlane>().BulletPrefab = EnemyShot.transform;
        enemy.AddComponent<AIController>().CircuitTransform = new GameObject("Circuit").transform;
        return enemy;
    }

    static GameObject PlayerPlane(string name, float speed, int armor)
    {
        var plane = new GameObject(name) { tag = "Player" };
        plane.AddComponent<Collider>();
        plane.AddComponent<AeroplaneController>().maxEnginePower = speed;
        plane.AddComponent<AeroplaneUserControl2Axis>();
        var takeoff = plane.AddComponent<Takeoff>();
        takeoff.TakeoffTime = 2f;
        takeoff.TakeoffSpeed = 30f;
        var player = plane.AddComponent<PlayerPlane>();
        player.Stats = new PlaneStats { Speed = speed, Armor = armor, Damage = 25, FireRate = 0.25f };
        player.BulletPrefab = PlayerShot.transform;
        return plane;
    }

    static void BuildSplash()
    {
        var splash = Add<SplashController>("Splash");
        splash.CompanySplash = Add<UI2DSprite>("CompanySplash").gameObject;
        splash.TimeToWait = 3f;
        splash.DelayTime = 1f;
    }

    static void BuildMenu()
    {
        Shop = Add<ShopController>("Shop");
        Shop.BuyWarning = new GameObject("BuyWarning");
        Shop.Lock = new GameObject("Lock");
        Shop.BuyButton = new GameObject("BuyButton");
        Shop.BuyButtonSkin = new GameObject("BuyButtonSkin");
        Shop.Planes = new[] { ShopPlane("Falcon", 0, 0), ShopPlane("Hawk", 1500, 1) };
        Shop.PlanePrefabs = new[] {
            new ShopController.PlaneSkins { Skins = PlayerPlanes[0] },
            new ShopController.PlaneSkins { Skins = PlayerPlanes[1] }
        };
        Shop.Skins = new GameObject[2];
        for (int i = 0; i < 2; i++) {
            Shop.Skins[i] = new GameObject("Skins " + i);
            Add<Skin>("Skin 0", Shop.Skins[i].transform).Price = 0;
            Add<Skin>("Skin 1", Shop.Skins[i].transform).Price = 1200;
        }

        var dtos = new[] {
            Story(1, 100, Group(Enemy, 3)),
            Story(2, 150, Group(Enemy, 2), Group(Mother, 1)),
            Story(3, 200, Group(Enemy, 4))
        };
        LevelButtons = new StoryLevelButton[dtos.Length];
        for (int i = 0; i < dtos.Length; i++) {
            var button = Add<StoryLevelButton>("Level " + (i + 1));
            button.gameObject.AddComponent<Collider>();
            button.SceneToLoad = "Level";
            button.Green = new GameObject("Green");
            button.Green.transform.parent = button.transform;
            button.Green.SetActive(false);
            button.StoryDto = dtos[i];
            LevelButtons[i] = button;
        }
    }

    static PlaneShop ShopPlane(string name, int price, int index)
    {
        return new PlaneShop {
            Name = name,
            Price = price,
            Stats = PlayerPlanes[index][0].GetComponent<PlayerPlane>().Stats,
            Planes = new[] { EngineHost.Prefab(() => new GameObject(name + " model 0")), EngineHost.Prefab(() => new GameObject(name + " model 1")) }
        };
    }

    static StoryDTO Story(int level, int reward, params EnemyLevel[] enemies)
    {
        return new StoryDTO { LevelNumber = level, DiamondsReward = reward, enemies = enemies };
    }

    static EnemyLevel Group(GameObject prefab, int amount)
    {
        return new EnemyLevel {
            EnemyPrefab = prefab,
            Amount = amount,
            EnemyStats = new PlaneStats { Speed = 60, Armor = 50, Damage = 10, FireRate = 1f },
            EnemyChasingTime = 5f,
            EnemyChasingProbability = 0.5f
        };
    }

    static void BuildLevel()
    {
        var level = Add<StoryLevelController>("Level");
        level.SpawnPositions = new List<Transform>();
        for (int i = 0; i < 6; i++) {
            var point = new GameObject("Spawn " + i).transform;
            point.position = new Vector3(i * 40 - 100, 120, 400);
            level.SpawnPositions.Add(point);
        }
        level.PlayerSpawnPoint = new GameObject("PlayerSpawn").transform;
        level.PlayerSpawnPoint.position = new Vector3(0, 50, -200);
        level.AsteroidPrefab = Asteroid;
        level.Amount = 8;
        level.MinScale = 1;
        level.MaxScale = 5;
        level.MinX = -300;
        level.MaxX = 300;
        level.MinY = 0;
        level.MaxY = 200;
        level.MinZ = 100;
        level.MaxZ = 900;

        var ui = Add<InGameUIController>("UI");
        ui.SpeedUI = Add<UI2DSprite>("Speed", ui.transform);
        ui.ArmorUI = Add<UISlider>("Armor", ui.transform);
        ui.SensitivitySlider = Add<UISlider>("Sensitivity", ui.transform);
        ui.GameWonPanel = Add<WonPanel>("WonPanel", ui.transform, false);
        ui.GameWonPanel.Reward = Add<UILabel>("Reward", ui.GameWonPanel.transform);
        WonMenuButton = FlowButton(GameFlowUse.GoToMenu, ui.GameWonPanel.transform);
        ui.GameLostPanel = Add<LostPanel>("LostPanel", ui.transform, false);
        TryAgainButton = FlowButton(GameFlowUse.PlayAgain, ui.GameLostPanel.transform);
        ui.PausePanel = new GameObject("PausePanel");
        ui.PausePanel.transform.parent = ui.transform;
        ui.PausePanel.SetActive(false);
        ResumeButton = FlowButton(GameFlowUse.Unpause, ui.PausePanel.transform);
        PauseButton = FlowButton(GameFlowUse.Pause, ui.transform);

        var controls = Add<ControlsUI>("Controls");
        controls.BrakeButton = new TouchScreenVal { Texture = new Texture2D(160, 160), Position = TouchPosition.BottomLeft };
        controls.ShootButton = new TouchScreenVal { Texture = new Texture2D(160, 160), Position = TouchPosition.BottomRight };
    }

    static GameObject FlowButton(GameFlowUse use, Transform parent)
    {
        var button = Add<GameFlowButton>(use + "Button", parent);
        button.Use = use;
        return button.gameObject;
    }
}
