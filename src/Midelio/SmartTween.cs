using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// A panel's tweens played together; TweenController keeps one panel open at a time.
    /// </summary>
    public class SmartTween : MonoBehaviour
    {
        public UITweener[] Tweens;

        public void PlayTween() {
            foreach (UITweener tween in Tweens) {
                tween.PlayForward();
            }
            Singleton<TweenController>.Instance.Notify(this);
        }

        public void PlayReverse() {
            foreach (UITweener tween in Tweens) {
                tween.PlayReverse();
            }
        }
    }
}
