// Stand-in for the DOTween tweening asset (namespace DG.Tweening): Tween with IsPlaying, Duration,
// fullPosition, Play and Pause; Transform.DORotate; SetEase and SetLoops. All tweens are run each
// frame on game time (Time.deltaTime) by one hidden driver object kept across scene loads; a
// tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    // Linear is what the game sets; OutQuad is the default.
    public enum Ease
    {
        Linear,
        OutQuad,
    }

    public enum RotateMode
    {
        LocalAxisAdd,
    }

    public class Tween
    {
        // What the tween moves; when it is destroyed the tween is dropped.
        readonly UnityEngine.Object target;
        readonly float duration;
        // Places the target: loop index and eased progress (0 to 1) within that loop.
        readonly Action<int, float> apply;

        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        bool playing = true;
        internal bool killed;
        int completedLoops;
        float position;

        internal Tween(UnityEngine.Object target, float duration, Action<int, float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTweenDriver.Add(this);
        }

        public bool IsPlaying()
        {
            return playing && !killed;
        }

        // The length of one loop, times the loops when includeLoops (forever is infinite).
        public float Duration(bool includeLoops = true)
        {
            if (!includeLoops) return duration;
            if (loops < 0) return float.PositiveInfinity;
            return duration * loops;
        }

        // Time since the start, loops included. Setting it places the target at that time and
        // leaves the tween playing or paused as it was.
        public float fullPosition
        {
            get { return completedLoops * duration + position; }
            set
            {
                float total = Duration();
                float p = value < 0f ? 0f : value;
                if (duration <= 0f || p >= total)
                {
                    completedLoops = loops < 0 ? 0 : loops - 1;
                    position = duration;
                }
                else
                {
                    completedLoops = (int)(p / duration);
                    position = p - completedLoops * duration;
                }
                Place();
            }
        }

        public void Play()
        {
            if (!killed) playing = true;
        }

        public void Pause()
        {
            playing = false;
        }

        internal bool TargetGone()
        {
            return !target;
        }

        // Moves the tween on by dt seconds of game time.
        internal void Advance(float dt)
        {
            position += dt;
            while (position >= duration)
            {
                bool lastLoop = loops >= 0 && completedLoops + 1 >= loops;
                if (lastLoop || duration <= 0f)
                {
                    position = duration;
                    Place();
                    playing = false;
                    killed = true;
                    return;
                }
                // Ends this loop exactly, then starts the next one.
                apply(completedLoops, 1f);
                completedLoops++;
                position -= duration;
            }
            Place();
        }

        void Place()
        {
            if (TargetGone()) return;
            float t = duration <= 0f ? 1f : position / duration;
            apply(completedLoops, Evaluate(ease, t));
        }

        static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            return ease == Ease.Linear ? t : t * (2f - t);
        }
    }

    public static class ShortcutExtensions
    {
        // Adds endValue to the rotation about the object's own axes over duration seconds, and
        // again on every loop.
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            float applied = 0f;
            return new Tween(target, duration, (loop, e) =>
            {
                float total = loop + e;
                target.localRotation = target.localRotation * Quaternion.Euler(endValue * (total - applied));
                applied = total;
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // loops: how many times the tween runs; -1 runs it forever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            return t;
        }
    }

    // The hidden object that runs every tween each frame.
    internal class DOTweenDriver : MonoBehaviour
    {
        static DOTweenDriver driver;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (!driver)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenDriver>();
            }
            tweens.Add(tween);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.TargetGone())
                {
                    tween.killed = true;
                }
                else if (tween.IsPlaying())
                {
                    tween.Advance(dt);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}
