// Stand-in host hook (no Unity here): resets the physics stand-in's statics.
namespace UnityEngine
{
    public static partial class UnityHost
    {
        static partial void ResetPhysics() => Physics.ResetTriggers();
    }
}
