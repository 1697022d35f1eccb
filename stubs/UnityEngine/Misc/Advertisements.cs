// Stand-in for the Unity Ads service UnityEngine.Advertisements (no network here): the viewer's outcome is set by the host through UnityHost.SetAdOutcome.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        internal static string outcome = "watch";
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode = false) { if (outcome != "offline") isInitialized = true; }
        public static bool IsReady() => IsReady(null);
        public static bool IsReady(string placementId) => isInitialized && outcome != "offline";

        public static void Show() => Show(null, null);
        public static void Show(string placementId) => Show(placementId, null);
        public static void Show(ShowOptions options) => Show(null, options);
        // The ad is over at once: one line is logged and the callback gets the host's outcome.
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult r = !IsReady(placementId) || outcome == "fail" ? ShowResult.Failed : outcome == "skip" ? ShowResult.Skipped : ShowResult.Finished;
            Debug.Log("Ad shown: " + (placementId ?? "default") + " -> " + r);
            options?.resultCallback?.Invoke(r);
        }

        internal static void Reset() { outcome = "watch"; isInitialized = false; isShowing = false; }
    }
}
