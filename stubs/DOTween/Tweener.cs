// Stands in for DG.Tweening.Tweener: one running tween, advanced every engine frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();

        public TweenCallback onComplete;

        readonly Object target;
        readonly float duration;
        readonly System.Action<float> setter;
        Ease ease = Ease.OutQuad;
        bool autoKill = true;
        float elapsed;
        bool paused;
        bool complete;
        bool killed;

        static Tweener()
        {
            Engine.Frame += UpdateAll;
            Engine.Resetting += running.Clear;
        }

        /// <summary>
        /// The setter receives the eased progress from 0 to 1; start values are captured by the
        /// caller before the tween is made, so Restart replays from them.
        /// </summary>
        internal Tweener(Object target, float duration, System.Action<float> setter)
        {
            this.target = target;
            this.duration = duration;
            this.setter = setter;
            running.Add(this);
        }

        public Tweener OnComplete(TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetAutoKill(bool autoKill)
        {
            this.autoKill = autoKill;
            return this;
        }

        public void Kill()
        {
            killed = true;
        }

        internal static int KillAll(Object target)
        {
            List<Tweener> found = running.FindAll(tween => tween.target == target && !tween.killed);
            found.ForEach(tween => tween.Kill());
            return found.Count;
        }

        public void Pause()
        {
            paused = true;
        }

        public bool IsPlaying()
        {
            return !paused && !complete && !killed;
        }

        public void Complete()
        {
            if (complete || killed)
            {
                return;
            }
            Finish();
        }

        public void Restart()
        {
            if (killed)
            {
                return;
            }
            elapsed = 0f;
            paused = false;
            complete = false;
            setter(0f);
            if (!running.Contains(this))
            {
                running.Add(this);
            }
        }

        void Step(float deltaTime)
        {
            if (target == null)
            {
                killed = true;
            }
            if (paused || complete || killed)
            {
                return;
            }
            elapsed += deltaTime;
            if (elapsed >= duration)
            {
                Finish();
                return;
            }
            setter(Evaluate(ease, elapsed / duration));
        }

        void Finish()
        {
            setter(1f);
            complete = true;
            if (autoKill)
            {
                killed = true;
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                // Only the three quadratic eases are modelled, and every other Ease moves linearly
                // here; DOTween gives each ease its own curve.
                default:
                    return t;
            }
        }

        static void UpdateAll()
        {
            foreach (Tweener tween in running.ToArray())
            {
                tween.Step(Time.deltaTime);
            }
            running.RemoveAll(tween => tween.complete || tween.killed);
        }
    }
}
