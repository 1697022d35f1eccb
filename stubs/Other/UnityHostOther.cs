// Stand-in host hooks (no Unity here): drive and reset the outside-code stand-ins (MEC Timing, virtual axes, billing, publisher SDK).
namespace UnityEngine
{
    public static partial class UnityHost
    {
        static partial void TickOther() => MovementEffects.Timing.Tick();

        static partial void ResetOther()
        {
            MovementEffects.Timing.ResetAll();
            UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.ResetAll();
            VoxelBusters.NativePlugins.Billing.ResetAll();
            IDBao._Instnce = null;
            UIGame._Instance = null;
        }
    }
}
