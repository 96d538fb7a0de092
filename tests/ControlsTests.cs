/*
 * Tests the in-flight and level scripts by driving them through EngineHost: touch and button
 * controls, tutorial triggers, rings, enemy target choice, takeoff, turret aiming and the event
 * hubs. GameTest clears every hub delegate before this constructor subscribes to the brake and
 * shoot events, so _brakes and _shots hold only what the current test raised. Scripts whose fields
 * point at other objects are wired inside EngineHost.Build. The rest are made with Make and driven
 * by sending messages or calling methods directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

public class ControlsTests : GameTest
{
    /// <summary>
    /// Each brake event's pressed value is kept in raise order, so the tests can compare the whole
    /// sequence.
    /// </summary>
    readonly List<bool> _brakes = new List<bool>();
    int _shots;

    public ControlsTests()
    {
        GameEvents.OnBrakePressed += pressed => _brakes.Add(pressed);
        GameEvents.OnShoot += () => _shots++;
    }

    /// <summary>
    /// Both buttons are 160-pixel textures, brake at the bottom left and shoot at the bottom right.
    /// The method is generic so the tutorial subclass gets the same setup.
    /// </summary>
    static T Controls<T>() where T : ControlsUI
    {
        T controls = null;
        EngineHost.Build(() => {
            controls = Make<T>("Controls");
            controls.BrakeButton = new TouchScreenVal { Texture = new Texture2D(160, 160), Position = TouchPosition.BottomLeft };
            controls.ShootButton = new TouchScreenVal { Texture = new Texture2D(160, 160), Position = TouchPosition.BottomRight };
        });
        return controls;
    }

    [Fact]
    public void TouchControls_BrakeAndShootWhileTouched_AndNothingElsewhere()
    {
        Controls<ControlsUI>();
        // Touch positions count from the bottom left. At (80, 80) the touch falls inside the
        // bottom-left brake button, so one frame gives one brake value of true, and both button
        // textures are drawn.
        EngineHost.SetTouches(new Vector2(80, 80));
        EngineHost.Step();
        Assert.Equal(new[] { true }, _brakes);
        Assert.Equal(2, GUI.Drawn.Count);
        // Two frames with the touch on the shoot button give two shots, one per frame held.
        EngineHost.SetTouches(new Vector2(Screen.width - 80, 80));
        EngineHost.Step(2);
        Assert.Equal(2, _shots);
        // One touch is at the top left (y counts from the bottom) and one is at the centre.
        // Neither lands on a button.
        EngineHost.SetTouches(new Vector2(80, Screen.height - 80), new Vector2(Screen.width / 2, Screen.height / 2));
        EngineHost.Step();

        // The brake is reported every frame with whether it is held: true on the first frame, then
        // false for the two shooting frames and for the last frame.
        Assert.Equal(new[] { true, false, false, false }, _brakes);
        Assert.Equal(2, _shots);
    }

    [Fact]
    public void TutorialControls_DrawOnlyAfterTheirStep_ButReadTheButtonsBefore()
    {
        // Before step 2 is shown, the tutorial controls draw nothing, yet the held shoot button
        // still fires on both frames.
        Controls<ControlsUITutorial>().StepToShowControls = 2;
        EngineHost.SetTouches(new Vector2(Screen.width - 80, 80));
        EngineHost.Step();
        TutorialEvents.ShowStep(1);
        EngineHost.Step();
        Assert.Empty(GUI.Drawn);
        Assert.Equal(2, _shots);

        TutorialEvents.ShowStep(2);
        EngineHost.Step();
        Assert.Equal(2, GUI.Drawn.Count);
    }

    [Fact]
    public void BrakeButton_PressAndRelease_AndShootButtonClick()
    {
        // Press and Release raise the brake event as true and then false. A click on Shoot raises
        // one shot.
        var brake = Make<Brake>("Brake");
        brake.Press();
        brake.Release();
        Click(Make<Shoot>("Shoot").gameObject);

        Assert.Equal(new[] { true, false }, _brakes);
        Assert.Equal(1, _shots);
    }

    [Fact]
    public void TutorialTrigger_ShowsItsStepOnce_AndGoesInactive()
    {
        var steps = new List<int>();
        TutorialEvents.OnShowStep += steps.Add;
        var trigger = Make<TriggerTutorial>("Trigger");
        trigger.StepNumber = 3;
        // The trigger reacts to an untagged collider. It shows step 3 exactly once and then
        // deactivates its own object.
        trigger.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Anything"));

        Assert.Equal(new[] { 3 }, steps);
        Assert.False(trigger.gameObject.activeSelf);
    }

    [Fact]
    public void Ring_CountsThePlayerOnce_AndIgnoresOtherColliders()
    {
        var values = new List<int>();
        GameEvents.OnPassedRing += values.Add;
        var ring = Make<Ring>("Ring");
        ring.Value = 5;
        // An untagged collider leaves the ring active and raises nothing. Only the collider tagged
        // Player counts the ring's value of 5.
        ring.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Rock"));
        Assert.True(ring.gameObject.activeSelf);
        ring.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Player", "Player"));

        Assert.Equal(new[] { 5 }, values);
        Assert.False(ring.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyAI_SwitchesTargetAfterItsInterval_ByItsProbability()
    {
        Transform player = null, circuit = null;
        AeroplaneAiControl chaser = null, patroller = null;
        EngineHost.Build(() => {
            player = Make<Collider>("Player", "Player").transform;
            circuit = new GameObject("Circuit").transform;
            // A chasing probability of 1 should always pick the player, and a probability of 0
            // should always pick the circuit.
            foreach (var probability in new[] { 1f, 0f }) {
                var ai = Make<AeroplaneAiControl>("Enemy");
                var brain = ai.gameObject.AddComponent<AIController>();
                brain.CircuitTransform = circuit;
                brain.SwitchTargetTimer = 2f;
                brain.ProbabiltyOfChasingPlayer = probability;
                if (probability == 1f) chaser = ai; else patroller = ai;
            }
        });
        // With a 2-second switch timer, neither plane has a target yet at 2.9 s. By 3.1 s each has
        // the target its probability gives.
        EngineHost.Run(2.9f);
        Assert.Null(chaser.Target);
        EngineHost.Run(0.2f);

        Assert.Same(player, chaser.Target);
        Assert.Same(circuit, patroller.Target);
    }

    [Fact]
    public void Takeoff_RunsAtTakeoffPower_ThenGivesControlOnce()
    {
        int takeoffs = 0;
        GameEvents.OnTakeoff += () => takeoffs++;
        // This is the first skin of the first player plane. At 1.9 s it is still taking off at an
        // engine power of 30; by 4.9 s the power is 80 and OnTakeoff has fired exactly once.
        var plane = Object.Instantiate(Scenes.PlayerPlanes[0][0]);
        EngineHost.Run(1.9f);
        Assert.Equal(30f, plane.GetComponent<AeroplaneController>().maxEnginePower);
        Assert.True(plane.GetComponent<AeroplaneUserControl2Axis>().IsTakingOff);
        EngineHost.Run(3f);

        Assert.Equal(80f, plane.GetComponent<AeroplaneController>().maxEnginePower);
        Assert.False(plane.GetComponent<AeroplaneUserControl2Axis>().IsTakingOff);
        Assert.Equal(1, takeoffs);
    }

    [Fact]
    public void LookAtPlayer_FacesThePlayerAfterItMoves()
    {
        Transform player = null;
        LookAtPlayer looker = null;
        EngineHost.Build(() => {
            player = Make<Collider>("Player", "Player").transform;
            // The turret stays at the origin. Toward (0, 0, 10), forward normalizes to (0, 0, 1);
            // after the player moves to (-5, 0, 0), it becomes (-1, 0, 0), exact because each
            // vector lies on an axis.
            player.position = new Vector3(0, 0, 10);
            looker = Make<LookAtPlayer>("Turret");
        });
        EngineHost.Step();
        Assert.Equal(new Vector3(0, 0, 1), looker.transform.forward);
        player.position = new Vector3(-5, 0, 0);
        EngineHost.Step();

        Assert.Equal(new Vector3(-1, 0, 0), looker.transform.forward);
    }

    [Fact]
    public void EventHubs_RaiseHarmlesslyWithoutListeners_AndHandTheValueToOne()
    {
        // Clearing these removes the constructor's listeners, so every raise below runs with no
        // subscriber and must not throw.
        GameEvents.OnBrakePressed = null;
        GameEvents.OnShoot = null;
        GameEvents.EnemyDestroyed("Enemy");
        GameEvents.PlayerDestroyed();
        GameEvents.GameWon(new StoryDTO());
        GameEvents.GameLost(new StoryDTO());
        GameEvents.PassedRing(1);
        GameEvents.Takeoff();
        GameEvents.BrakePressed(true);
        GameEvents.Shoot();
        GameEvents.CoinBalanceChange(1);
        GameEvents.SpeedChange(1);
        GameEvents.ArmorChange(1);
        GameEvents.SetupUI(1, 1, 1, false);
        GameEvents.SensitivityChanged(1);
        TutorialEvents.ShowStep(1);
        TutorialEvents.HideStep(1);

        var got = new List<object>();
        // The listeners must receive the raised arguments unchanged and in order.
        GameEvents.OnSetupUI += (speed, armor, enemies, mother) => got.AddRange(new object[] { speed, armor, enemies, mother });
        TutorialEvents.OnHideStep += step => got.Add(step);
        GameEvents.SetupUI(90f, 120, 3, true);
        TutorialEvents.HideStep(4);
        Assert.Equal(new object[] { 90f, 120, 3, true, 4 }, got);
    }
}
