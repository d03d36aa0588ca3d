// Stand-in for Unity's UI Text and the Unity Ads service: Initialize makes an ad ready, Show shows it
// (logged), uses it up and hands _Result to the caller's callback: the ad is watched to the end unless
// a test sets Skipped or Failed. No ad is fetched and nothing is paid out.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }
}

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        static bool _Ready;
        public static ShowResult _Result = ShowResult.Finished;

        public static void Initialize(string gameId) {
            _Ready = true;
        }

        public static bool IsReady() {
            return _Ready;
        }

        public static void Show(string placementId, ShowOptions options) {
            Debug.Log("Advertisement shown");
            _Ready = false;
            options.resultCallback(_Result);
        }
    }
}
