// Stand-in for the MovementEffects (MEC) coroutine package's Timing: runs IEnumerator<float> coroutines that yield the time to resume at.
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
    public static class Timing
    {
        static readonly List<IEnumerator<float>> running = new List<IEnumerator<float>>();

        // Runs it at once up to its first yield, then each frame once Time.time reaches the yielded time.
        public static IEnumerator<float> RunCoroutine(IEnumerator<float> coroutine)
        {
            if (Step(coroutine)) running.Add(coroutine);
            return coroutine;
        }

        public static float WaitForSeconds(float waitTime) => Time.time + waitTime;

        // Stops that very iterator if it runs.
        public static int KillCoroutines(IEnumerator<float> coroutine) => running.Remove(coroutine) ? 1 : 0;

        static bool Step(IEnumerator<float> c)
        {
            try { return c.MoveNext(); }
            catch (System.Exception e) { Debug.LogError("MEC coroutine stopped: " + e); return false; }
        }

        internal static void Tick()
        {
            foreach (IEnumerator<float> c in running.ToArray())
            {
                if (!running.Contains(c)) continue;
                if (OwnerDestroyed(c)) { running.Remove(c); continue; }
                if (c.Current > Time.time) continue;
                if (!Step(c)) running.Remove(c);
            }
        }

        // MEC's Timing object is kept through loads, so a coroutine can outlive its script (a scene left with
        // enemies on it); Unity would throw MissingReferenceException at its next step: here it just ends.
        static bool OwnerDestroyed(IEnumerator<float> c)
        {
            var f = c.GetType().GetField("<>4__this", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return f != null && f.GetValue(c) is Object o && o.destroyed;
        }

        internal static void ResetAll() => running.Clear();
    }
}
