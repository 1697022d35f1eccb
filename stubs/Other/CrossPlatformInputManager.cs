// Stand-in for Unity Sample Assets' CrossPlatformInputManager: virtual axes set by on-screen sticks.
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string name, float value) => axes[name] = value;
        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

        internal static void ResetAll() => axes.Clear();
    }
}
