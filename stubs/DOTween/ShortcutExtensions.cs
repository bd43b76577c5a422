// Stands in for DG.Tweening.ShortcutExtensions: the tween shortcuts on Transform, and DOKill.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's version also takes a snapping flag; this one and DOLocalMove have none.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, p => target.position = start + (endValue - start) * p);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, p => target.localPosition = start + (endValue - start) * p);
        }

        /// <summary>
        /// Fast turns the world rotation along the shortest way to endValue; LocalAxisAdd turns the
        /// local rotation by endValue, so 720 on z spins twice.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
            {
                Quaternion start = target.localRotation;
                return new Tweener(target, duration, p => target.localRotation = start * Quaternion.Euler(endValue * p));
            }
            Vector3 from = target.eulerAngles;
            Vector3 delta = ShortestDelta(from, endValue);
            return new Tweener(target, duration, p => target.rotation = Quaternion.Euler(from + delta * p));
        }

        /// <summary>
        /// DOTween's version also takes a RotateMode; this one always turns the short way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localEulerAngles;
            Vector3 delta = ShortestDelta(from, endValue);
            return new Tweener(target, duration, p => target.localRotation = Quaternion.Euler(from + delta * p));
        }

        /// <summary>
        /// Moves towards endValue while rising and falling numJumps times, each arc up to jumpPower
        /// above the straight path.
        /// </summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            // DOTween's DOJump returns a Sequence and takes a snapping flag; this returns a
            // Tweener, no flag.
            Vector3 start = target.position;
            return new Tweener(target, duration, p =>
            {
                float s = p * numJumps % 1f;
                float arc = 4f * s * (1f - s) * jumpPower;
                target.position = start + (endValue - start) * p + new Vector3(0f, arc, 0f);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            Vector3 end = new Vector3(endValue, endValue, endValue);
            return new Tweener(target, duration, p => target.localScale = start + (end - start) * p);
        }

        /// <summary>
        /// DOTween's DOKill also takes a complete flag; this one has none.
        /// </summary>
        public static int DOKill(this Component target)
        {
            return Tweener.KillAll(target);
        }

        static Vector3 ShortestDelta(Vector3 from, Vector3 to)
        {
            return new Vector3(ShortestDelta(from.x, to.x), ShortestDelta(from.y, to.y), ShortestDelta(from.z, to.z));
        }

        static float ShortestDelta(float from, float to)
        {
            float delta = (to - from) % 360f;
            if (delta > 180f)
            {
                delta -= 360f;
            }
            else if (delta < -180f)
            {
                delta += 360f;
            }
            return delta;
        }
    }
}
