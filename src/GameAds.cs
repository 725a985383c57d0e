/*
 * Shows interstitial ads on request, like AdCaller but without the banner. Start loads one
 * interstitial, Update polls the Pause, GameOverAd and ShowAd flags in PlayerPrefs each frame, and
 * OnDestroy releases the current ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameAds : MonoBehaviour {

    private InterstitialAd interstitial;

    void Start() {
        RequestInterstitial();
    }

    void RequestInterstitial() {
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    // Update is called once per frame
    void Update () {
        if (PlayerPrefs.GetInt("Pause") == 1) {
            if (interstitial.IsLoaded()) {
                interstitial.Show();
                // Replacing the shown ad with a newly loaded one keeps an ad ready for the next
                // flag. Until it loads, IsLoaded is false, so any flag set in the meantime is
                // cleared without showing anything.
                RequestInterstitial();
            }
            PlayerPrefs.SetInt("Pause", 0);
        }
        if (PlayerPrefs.GetInt("GameOverAd") == 1) {
            if (interstitial.IsLoaded()) {
                interstitial.Show();
                RequestInterstitial();
            }
            PlayerPrefs.SetInt("GameOverAd", 0);
        }
        if (PlayerPrefs.GetInt("ShowAd") == 1) {
            if (interstitial.IsLoaded()) {
                interstitial.Show();
                RequestInterstitial();
            }
            PlayerPrefs.SetInt("ShowAd", 0);
        }
    }

    void OnDestroy() {
        interstitial.Destroy();
    }
}
