/*
 * Holds the plane's engine power at TakeoffSpeed for TakeoffTime seconds. It then restores the
 * saved power, clears IsTakingOff to hand control to the player, and raises the takeoff event.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Takeoff : MonoBehaviour {

    public float TakeoffTime;

    public float TakeoffSpeed;

    private AeroplaneUserControl2Axis _userControl;
    private AeroplaneController _controller;
    private float _normalSpeed;

    void Awake() {
        _userControl = GetComponent<AeroplaneUserControl2Axis>();
        _controller = GetComponent<AeroplaneController>();

        // The normal power must be saved before it is overwritten, so GiveControlToUser can
        // restore it.
        _normalSpeed = _controller.maxEnginePower;

        _controller.maxEnginePower = TakeoffSpeed;

        Invoke("GiveControlToUser", TakeoffTime);
    }

    void GiveControlToUser() {
        _userControl.IsTakingOff = false;
        _controller.maxEnginePower = _normalSpeed;

        GameEvents.Takeoff();
    }
}
