// Stand-in for the mobile ad service's script: it loads and shows no ads, it logs what it was asked.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
    public static GoogleMobileAdsDemoScript instance;
    bool _InterstitialLoaded;

    void Awake() {
        instance = this;
    }

    public void RequestInterstitial() {
        _InterstitialLoaded = true;
        Debug.Log("Interstitial requested");
    }

    // Shows an interstitial only when one was requested before.
    public void ShowInterstitial() {
        if (_InterstitialLoaded) {
            _InterstitialLoaded = false;
            Debug.Log("Interstitial shown");
        } else {
            Debug.Log("Interstitial is not loaded");
        }
    }

    public void ShowRewardBasedVideo() {
        Debug.Log("Rewarded video shown");
    }
}
