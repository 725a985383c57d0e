/*
 * Shows a bottom banner and interstitial ads in response to integer flags in PlayerPrefs. Start
 * loads both ads, Update polls the flags each frame, and OnDestroy releases both ads.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdCaller : MonoBehaviour {

	private InterstitialAd interstitial;
    BannerView bannerView;

    // Use this for initialization
    void Start() {
        bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        bannerView.Show();
        RequestInterstitial();
        // Resets HideAd so the banner starts visible, even if a value of 1 was saved earlier.
        PlayerPrefs.SetInt("HideAd", 0);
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
        if (PlayerPrefs.GetInt("HideAd") == 1) {
            bannerView.Hide();
        }
        else {
            bannerView.Show();
        }
        // Each flag is cleared whether or not an ad was shown, so a request made before loading
        // finishes is dropped. If two flags are set in one frame, the second one sees the newly
        // created interstitial, which is shown only if it already reports loaded.
        if (PlayerPrefs.GetInt("Pause") == 1) {
            if (interstitial.IsLoaded()) {
                interstitial.Show();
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
        bannerView.Destroy();
        interstitial.Destroy();
    }
}
