// Stand-in for DOTween (DG.Tweening): a small working replacement of the members this game calls.
// This file: the tween types. Each tween has its own timeline (its delay, then its loops); a Tweener
// moves one value with its ease, a Sequence plays the tweens placed in it. DOTween.cs drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    // Fast: the shortest way to the end rotation.
    public enum RotateMode { Fast }

    public enum PathType { Linear }

    public enum PathMode { Full3D }

    public abstract class Tween
    {
        internal float delay;
        internal float duration;           // one loop, delay excluded
        internal int loops = 1;            // -1: forever
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onStart;
        internal TweenCallback onComplete;
        internal Sequence parent;          // the sequence it was placed in
        internal float insertTime;         // where it starts in that sequence
        internal float position;           // time played, delay included (outermost tweens)
        internal int generation;           // bumped by Restart, so an update in progress stops
        internal bool killed, paused, started, startFired, completed;

        internal Tween Root { get { return parent == null ? this : parent.Root; } }

        internal float FullDuration { get { return delay + duration * loops; } }

        // Plays the tween at 'time' since its own start (delay included). Returns false when a
        // callback, or a lost target, killed or restarted the outermost tween: the caller stops.
        internal bool Render(float time)
        {
            if (completed || time < delay)
                return true;
            Tween root = Root;
            int gen = root.generation;
            if (!started)
            {
                if (!Startup())
                    return false;
                started = true;
            }
            if (!startFired)
            {
                startFired = true;
                if (onStart != null)
                {
                    onStart();
                    if (Stopped(root, gen))
                        return false;
                }
            }
            float played = time - delay;
            if (loops < 0 || played < duration * loops)
                return Apply(duration > 0f ? played % duration : 0f, false);
            if (!Apply(duration, true))
                return false;
            completed = true;
            if (onComplete != null)
            {
                onComplete();
                if (Stopped(root, gen))
                    return false;
            }
            if (parent == null)
                killed = true;
            return true;
        }

        // Back to the start: nothing played, started values put back.
        internal virtual void Rewind()
        {
            position = 0f;
            completed = false;
        }

        // Takes the start values, the first time the tween is reached.
        internal abstract bool Startup();

        // Shows the tween at 'loopTime' in its current loop, or at its very end.
        internal abstract bool Apply(float loopTime, bool atEnd);

        static bool Stopped(Tween root, int gen)
        {
            return root.killed || root.generation != gen;
        }
    }

    public sealed class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly Action startup;
        readonly Action<float> setter;     // takes the eased fraction, 1 at the end

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> setter)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.setter = setter;
        }

        internal override bool Startup()
        {
            return Safely(startup);
        }

        internal override bool Apply(float loopTime, bool atEnd)
        {
            float t = atEnd || duration <= 0f ? 1f : DOTween.Eased(ease, loopTime / duration);
            return Safely(() => setter(t));
        }

        internal override void Rewind()
        {
            base.Rewind();
            if (started)
                Safely(() => setter(0f));
        }

        // DOTween's safe mode: a tween whose target was destroyed, or whose getter or setter
        // fails, is killed (with its sequence) instead of breaking the update.
        bool Safely(Action action)
        {
            if ((object)target != null && target == null)
            {
                Root.killed = true;
                return false;
            }
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Debug.Log("DOTween: a tween was killed after an error in its getter or setter: " + e.Message);
                Root.killed = true;
                return false;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();
        float lastInsertTime;

        internal Sequence()
        {
        }

        // Append: at the end of the sequence; join: where the previous part starts.
        internal void Place(Tween t, bool join)
        {
            if (t == null || t.parent != null || t.killed || t == this)
                return;
            DOTween.Detach(t);
            float at = join ? lastInsertTime : duration;
            lastInsertTime = at;
            t.parent = this;
            t.insertTime = at;
            if (t.loops < 0)
                t.loops = 1;
            parts.Add(t);
            duration = Math.Max(duration, at + t.FullDuration);
        }

        internal override bool Startup()
        {
            return true;
        }

        internal override bool Apply(float loopTime, bool atEnd)
        {
            float time = atEnd ? float.PositiveInfinity : loopTime;
            for (int i = 0; i < parts.Count; i++)
            {
                Tween part = parts[i];
                if (time >= part.insertTime && !part.Render(time - part.insertTime))
                    return false;
            }
            return true;
        }

        internal override void Rewind()
        {
            base.Rewind();
            for (int i = parts.Count - 1; i >= 0; i--)
                parts[i].Rewind();
        }
    }
}
