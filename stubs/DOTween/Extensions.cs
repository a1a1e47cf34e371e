// Stand-in for DOTween (DG.Tweening): a small working replacement of the members this game calls.
// This file: the Transform shortcuts (DOLocalMove..., DORotate, DOLocalRotate, DOPunchScale,
// DOLocalPath), the settings (SetEase, SetDelay, SetLoops, OnStart, OnComplete, Append, Join) and the
// controls (Kill, Pause, Restart). Each shortcut takes its start value when the tween is first reached.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Create(target, duration, () => from = target.localPosition, t =>
            {
                Vector3 v = DOTween.Lerp(from, endValue, t);
                target.localPosition = snapping ? new Vector3(Snap(v.x), Snap(v.y), Snap(v.z)) : v;
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOLocalMoveAxis(target, 0, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOLocalMoveAxis(target, 1, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOLocalMoveAxis(target, 2, endValue, duration, snapping);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            Quaternion to = Quaternion.Euler(endValue);
            return DOTween.Create(target, duration, () => from = target.rotation, t => target.rotation = Turn(from, to, t));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            Quaternion to = Quaternion.Euler(endValue);
            return DOTween.Create(target, duration, () => from = target.localRotation, t => target.localRotation = Turn(from, to, t));
        }

        // Swings the scale out by 'punch' and back, 'vibrato' half-swings that die away; 'elasticity'
        // (0 to 1) is how far the swings back go past the start. Ends exactly at the start scale.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 from = Vector3.one;
            return DOTween.Create(target, duration, () => from = target.localScale, t =>
            {
                float wave = (float)Math.Sin(Math.PI * t * Math.Max(1, vibrato));
                if (wave < 0f)
                    wave *= elasticity;
                float k = wave * (1f - t);
                target.localScale = t == 1f ? from : new Vector3(from.x + punch.x * k, from.y + punch.y * k, from.z + punch.z * k);
            });
        }

        // Straight lines from the current local position through each point, at an even speed.
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            var points = new List<Vector3>();
            return DOTween.Create(target, duration, () =>
            {
                points.Clear();
                points.Add(target.localPosition);
                points.AddRange(path);
            }, t => target.localPosition = PointOnPath(points, t));
        }

        static Tweener DOLocalMoveAxis(Transform target, int axis, float endValue, float duration, bool snapping)
        {
            float from = 0f;
            return DOTween.Create(target, duration, () =>
            {
                Vector3 p = target.localPosition;
                from = axis == 0 ? p.x : axis == 1 ? p.y : p.z;
            }, t =>
            {
                float v = DOTween.Lerp(from, endValue, t);
                if (snapping)
                    v = Snap(v);
                Vector3 p = target.localPosition;
                if (axis == 0)
                    p.x = v;
                else if (axis == 1)
                    p.y = v;
                else
                    p.z = v;
                target.localPosition = p;
            });
        }

        static float Snap(float v)
        {
            return (float)Math.Round(v);
        }

        // RotateMode.Fast: the shortest way round, ending exactly on the end rotation.
        static Quaternion Turn(Quaternion from, Quaternion to, float t)
        {
            if (t == 1f)
                return to;
            if (from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0f)
                to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
            return Quaternion.Slerp(from, to, t);
        }

        static Vector3 PointOnPath(List<Vector3> points, float t)
        {
            Vector3 last = points[points.Count - 1];
            float total = 0f;
            for (int i = 1; i < points.Count; i++)
                total += Distance(points[i - 1], points[i]);
            if (t >= 1f || total <= 0f)
                return last;
            float left = t * total;
            for (int i = 1; i < points.Count; i++)
            {
                float length = Distance(points[i - 1], points[i]);
                if (left <= length && length > 0f)
                    return DOTween.Lerp(points[i - 1], points[i], left / length);
                left -= length;
            }
            return last;
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // Counts before the tween starts, and inside a sequence as part of its place there.
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // -1: forever. Each loop starts again from the start value.
        public static Tweener SetLoops(this Tweener t, int loops)
        {
            t.loops = loops < 0 ? -1 : Math.Max(1, loops);
            return t;
        }

        // Once, when the tween is first reached after its delay.
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        // Once, when the tween has played to its end.
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Place(t, false);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Place(t, true);
            return s;
        }
    }

    // Controls act on tweens that are not inside a sequence; a dead tween is not restarted.
    public static class TweenExtensions
    {
        public static void Kill(this Tween t)
        {
            if (t.parent == null)
                t.killed = true;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t.parent == null)
                t.paused = true;
            return t;
        }

        // Back to the start (delay included) and playing again.
        public static void Restart(this Tween t)
        {
            if (t.killed || t.parent != null)
                return;
            t.generation++;
            t.Rewind();
            t.paused = false;
        }
    }
}
