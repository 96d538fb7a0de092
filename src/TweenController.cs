/*
 * Tracks one active SmartTween, and notifying a different tween plays the previous one in reverse.
 */
using UnityEngine;
using Midelio;

public class TweenController : Singleton<TweenController> {

    SmartTween _active;

    public void Notify(SmartTween st)
    {
        if (_active != null && _active != st)
        {
            _active.PlayReverse();
        }
        _active = st;
    }

}
