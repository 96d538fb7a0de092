// Stand-in for NGUI, the UI plug-in: the widget values and tweens that the scripts use. Nothing is
// drawn; a click is the host sending OnClick, or calling the method that a button names.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    /// <summary>
    /// Setting it calls nothing back.
    /// </summary>
    public float value;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public float alpha = 1f;
    public float fillAmount = 1f;
}

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    private int _direction;

    public void PlayForward()
    {
        _direction = 1;
    }

    public void PlayReverse()
    {
        _direction = -1;
    }

    void Update()
    {
        if (_direction == 0) return;
        float step = duration > 0 ? Time.deltaTime / duration : 1f;
        tweenFactor = System.Math.Clamp(tweenFactor + _direction * step, 0f, 1f);
    }
}

public class TweenPosition : UITweener
{
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { return from + (to - from) * tweenFactor; }
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = tween.value;
        tween.to = alpha;
        tween.duration = duration;
        tween.tweenFactor = 0f;
        tween.PlayForward();
        return tween;
    }
}

public static class NGUITools
{
    /// <summary>
    /// Both ends included.
    /// </summary>
    public static int RandomRange(int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}
