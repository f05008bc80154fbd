// Small working replacement for DOTween (not its code), written from what the game's scripts call:
// tweens and sequences that move, turn and scale over the engine stand-in's clock, linear only.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public enum LogBehaviour { ErrorsOnly }

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, started;
        internal TweenCallback onComplete;
        internal Func<bool> alive;
        readonly Func<bool, Action<float>> begin;
        Action<float> apply;

        /// <summary>begin reads the start values (given whether the end is relative) and returns the setter of a progress from 0 to 1.</summary>
        internal Tween(float duration, Func<bool> alive, Func<bool, Action<float>> begin)
        {
            this.duration = duration;
            this.alive = alive;
            this.begin = begin;
        }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        /// <summary>
        /// The ease is ignored in this stub, so every tween runs linearly, unlike DOTween, whose
        /// default ease is OutQuad and which applies the ease it is given.
        /// </summary>
        public Tween SetEase(Ease ease) => this;
        public Tween SetRelative() { relative = true; return this; }
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Sets the tween at a time from 0 to its duration, reading the start values the first time.</summary>
        internal virtual void Goto(float time)
        {
            if (!started) { started = true; apply = begin(relative); }
            apply(duration <= 0 ? 1 : Math.Clamp(time / duration, 0, 1));
        }

        /// <summary>Moves the tween on by dt; true once it is over or its target is gone.</summary>
        internal bool Advance(float dt)
        {
            if (!alive()) return true;
            elapsed += dt;
            float t = elapsed - delay;
            if (t < 0) return false;
            if (loops >= 0 && (duration <= 0 || t >= duration * loops))
            {
                Goto(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : duration);
                onComplete?.Invoke();
                return true;
            }
            int loop = (int)(t / duration);
            float inLoop = t - loop * duration;
            Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - inLoop : inLoop);
            return false;
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAt;

        internal Sequence() : base(0, null, null) { alive = () => items.All(i => i.tween.alive()); }

        public Sequence Append(Tween t) { lastAt = duration; return Insert(duration, t); }
        public Sequence Join(Tween t) => Insert(lastAt, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.duration);
            return this;
        }

        public float Duration() => duration;

        internal override void Goto(float time)
        {
            foreach (var (at, tween) in items)
                if (time >= at || tween.started) tween.Goto(Math.Clamp(time - at, 0, tween.duration));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static GameObject driver;

        /// <summary>
        /// Does nothing in this stub, unlike DOTween, which applies these arguments as its global
        /// settings.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tween To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            ShortcutExtensions.Vec(null, duration, getter, setter, endValue, new Vector3(1, 1, 1));

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween
        {
            if (!driver)
            {
                driver = new GameObject("[DOTween]");
                driver.AddComponent<Driver>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            tweens.Add(tween);
            return tween;
        }

        /// <summary>The hidden object whose frames move every running tween on.</summary>
        class Driver : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in tweens.ToList())
                    if (tweens.Contains(t) && t.Advance(Time.deltaTime)) tweens.Remove(t);
            }

            void OnDestroy() { tweens.Clear(); }
        }
    }

    public static class ShortcutExtensions
    {
        static readonly Vector3 X = new Vector3(1, 0, 0), Y = new Vector3(0, 1, 0), XYZ = new Vector3(1, 1, 1);

        /// <summary>
        /// The snapping flag is ignored here and in the other shortcuts, unlike DOTween, which
        /// rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tween DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, endValue, XYZ);
        public static Tween DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, X * endValue, X);
        public static Tween DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, Y * endValue, Y);
        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, XYZ);
        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.localPosition, v => t.localPosition = v, Y * endValue, Y);
        public static Tween DOScaleY(this Transform t, float endValue, float duration) => Vec(t, duration, () => t.localScale, v => t.localScale = v, Y * endValue, Y);
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Vec(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue, XYZ, true);
        public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Vec(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, XYZ, true);

        /// <summary>Arcs numJumps times jumpPower high on the way, ending exactly at endValue.</summary>
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            DOTween.Sequence().Append(DOTween.Add(new Tween(duration, () => t, relative =>
            {
                var from = t.localPosition;
                return k => t.localPosition = k >= 1 ? endValue : from + (endValue - from) * k + Y * (jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * k)));
            })));

        /// <summary>Tweens the axes of a vector that axes marks; turns take the short way round.</summary>
        internal static Tween Vec(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, Vector3 axes, bool turn = false) =>
            DOTween.Add(new Tween(duration, () => t is null || t, relative =>
            {
                Vector3 from = get(), to = relative ? from + endValue : endValue;
                if (turn) to = from + new Vector3(Short(to.x - from.x), Short(to.y - from.y), Short(to.z - from.z));
                return k =>
                {
                    Vector3 now = get(), v = from + (to - from) * k;
                    set(new Vector3(axes.x == 0 ? now.x : v.x, axes.y == 0 ? now.y : v.y, axes.z == 0 ? now.z : v.z));
                };
            }));

        static float Short(float angle) => ((angle % 360) + 540) % 360 - 180;
    }
}
