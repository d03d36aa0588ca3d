// Stand-in for Unity's UI Text and the Unity Ads service: Initialize makes an ad ready, Show shows it
// (logged) and uses it up. No ad is fetched and nothing is paid out.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }
}

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        static bool _Ready;

        public static void Initialize(string gameId) {
            _Ready = true;
        }

        public static bool IsReady() {
            return _Ready;
        }

        public static void Show() {
            Debug.Log("Advertisement shown");
            _Ready = false;
        }
    }
}
