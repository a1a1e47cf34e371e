// Stand-in for DOTween (DG.Tweening): a small working replacement of the members this game calls.
// This file: the entry points (DOTween.Sequence, DOTween.To) and the updater. As the library does,
// DOTween plays its tweens from a hidden MonoBehaviour on a GameObject of its own (kept across scene
// loads); its Update advances every live tween by Time.deltaTime, so a tween made in a frame starts
// on the next update. When that object has been destroyed, the next new tween drops the old tweens
// and makes a new updater.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0f;
            return Create(null, duration, () => from = getter(), t => setter(Lerp(from, endValue, t)));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            Color from = default(Color);
            return Create(null, duration, () => from = getter(), t => setter(Lerp(from, endValue, t)));
        }

        // A tweener on 'target' (null: none): 'startup' takes the start value when the tween is
        // first reached, 'setter' shows the eased fraction (0 at the start, 1 at the end).
        internal static Tweener Create(UnityEngine.Object target, float duration, Action startup, Action<float> setter)
        {
            var tweener = new Tweener(target, duration, startup, setter);
            Add(tweener);
            return tweener;
        }

        static void Add(Tween tween)
        {
            if (updater == null)
            {
                foreach (Tween old in tweens)
                    old.killed = true;
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            tweens.Add(tween);
        }

        // A tween placed in a sequence is played by that sequence.
        internal static void Detach(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || tween.paused)
                    continue;
                tween.position += deltaTime;
                tween.Render(tween.position);
            }
            tweens.RemoveAll(dead => dead.killed);
        }

        internal static float Eased(Ease ease, float t)
        {
            return ease == Ease.Linear ? t : t * (2f - t);
        }

        // The Lerps end exactly on the end value.
        internal static float Lerp(float a, float b, float t)
        {
            return t == 1f ? b : a + (b - a) * t;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return t == 1f ? b : new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
        }

        internal static Color Lerp(Color a, Color b, float t)
        {
            return t == 1f ? b : new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
        }
    }

    // The hidden updater that DOTween puts on its own GameObject.
    internal sealed class DOTweenUpdater : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
