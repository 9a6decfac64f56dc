// Stand-in for the Unity engine's frame loop: a clock that the host advances, which runs the
// coroutines (WaitForSeconds, nested enumerators, waiting on another coroutine) and the tweens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public static class EngineLoop
    {
        private class Routine
        {
            public MonoBehaviour Owner;
            public Coroutine Handle;
            public Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public float WaitUntil;
            public Coroutine WaitFor;
        }

        private static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<Action<float>> Updaters = new List<Action<float>>();

        public static float Time { get; private set; }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator enumerator)
        {
            var routine = new Routine { Owner = owner, Handle = new Coroutine() };
            routine.Stack.Push(enumerator);
            Routines.Add(routine);
            Step(routine);
            return routine.Handle;
        }

        internal static void Stop(Coroutine handle)
        {
            Routines.RemoveAll(routine => routine.Handle == handle);
        }

        /// <summary>
        /// Ends the running world: every object is destroyed and no coroutine or tween is left.
        /// </summary>
        public static void DestroyAll()
        {
            foreach (var go in GameObject.All.Where(go => go.transform.parent == null).ToList())
                Object.Destroy(go);
            Routines.Clear();
            Updaters.Clear();
        }

        /// <summary>
        /// Runs frames of frameTime seconds until the clock has moved on by seconds.
        /// </summary>
        public static void Advance(float seconds, float frameTime = 0.1f)
        {
            var end = Time + seconds;
            do
            {
                Frame(Math.Min(frameTime, Math.Max(end - Time, 0f)));
            } while (Time < end - 0.0001f);
        }

        /// <summary>
        /// One frame: the clock moves by deltaTime, then each waiting coroutine whose wait is over
        /// runs to its next yield, and each tween moves.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time += deltaTime;
            foreach (var routine in Routines.ToList())
            {
                if (!Routines.Contains(routine))
                    continue;
                if (routine.Owner == null || !routine.Owner.gameObject.activeInHierarchy)
                {
                    Routines.Remove(routine);
                    continue;
                }
                if (Time + 0.0001f < routine.WaitUntil || (routine.WaitFor != null && !routine.WaitFor.Done))
                    continue;
                Step(routine);
            }
            foreach (var update in Updaters.ToList())
                update(Time);
        }

        private static void Step(Routine routine)
        {
            routine.WaitFor = null;
            while (routine.Stack.Count > 0)
            {
                var top = routine.Stack.Peek();
                if (!top.MoveNext())
                {
                    routine.Stack.Pop();
                    continue;
                }

                var current = top.Current;
                if (current is IEnumerator)
                {
                    routine.Stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                    routine.WaitUntil = Time + ((WaitForSeconds)current).Seconds;
                else if (current is Coroutine)
                    routine.WaitFor = (Coroutine)current;
                return;
            }

            routine.Handle.Done = true;
            Routines.Remove(routine);
        }
    }
}
