// Stand-in for Unity Ads 1.x, an ad service: nothing is ever shown; Show logs and reports Finished.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        public static void Initialize(string appId, bool testMode) {}

        public static bool isReady() {
            return true;
        }

        public static void Show(string zoneId, ShowOptions options) {
            Debug.Log("Advertisement: nothing shown (stand-in)");
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
