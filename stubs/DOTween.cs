// Stand-in for DOTween (DG.Tweening): DOMove moves a transform to its end point over the duration in game time, then calls back.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener : MonoBehaviour
    {
        internal Vector3 start, end;
        internal float duration, elapsed;
        TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        void Update()
        {
            elapsed += Time.deltaTime;
            transform.position = Vector3.Lerp(start, end, elapsed >= duration ? 1 : elapsed / duration);
            if (elapsed < duration) return;
            Destroy(this);
            onComplete?.Invoke();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tween = target.gameObject.AddComponent<Tweener>();
            tween.start = target.position;
            tween.end = endValue;
            tween.duration = duration;
            return tween;
        }
    }
}
