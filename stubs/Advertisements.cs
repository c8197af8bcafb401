// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network can be reached here, so no ad is ever ready;
// only a test's own call may make one ready, and a video shown then reports that it finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static HashSet<string> ready = new HashSet<string>();

        public static void MakeReadyForTest(string placementId) { ready.Add(placementId); }
        public static bool IsReady(string placementId) { return ready.Contains(placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            ready.Remove(placementId);
            Debug.Log("Ads show " + placementId);
            options?.resultCallback(ShowResult.Finished);
        }

        public static class Banner
        {
            public static void Show(string placementId) { Debug.Log("Ads banner shown"); }
            public static void Hide() { Debug.Log("Ads banner hidden"); }
        }
    }
}
