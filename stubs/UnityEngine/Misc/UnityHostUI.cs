// Stand-in host API (no Unity here): the ad viewer's outcome and the reset of the UI, ads and event system statics.
namespace UnityEngine
{
    public static partial class UnityHost
    {
        // "watch" (Finished, the default), "skip" (Skipped), "fail" (Failed) or "offline" (Initialize leaves ads uninitialized, IsReady false).
        public static void SetAdOutcome(string outcome)
        {
            Advertisements.Advertisement.outcome = outcome;
        }

        static partial void ResetUI()
        {
            Advertisements.Advertisement.Reset();
            EventSystems.EventSystem.current = null;
        }
    }
}
