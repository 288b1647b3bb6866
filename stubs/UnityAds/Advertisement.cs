// Stand-in for the Unity Ads 1.x plug-in: ready after Initialize; Show reports the video finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        public static int shown;

        public static void Reset() { initialized = false; shown = 0; }
        public static void Initialize(string appId, bool testMode) { initialized = true; }
        public static bool isReady(string zoneId) { return initialized; }
        /// <summary>
        /// Show ignores the zone and readiness and always reports Finished, never Skipped or
        /// Failed.
        /// </summary>
        public static void Show(string zoneId, ShowOptions options)
        {
            shown++;
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
