// Stand-in for the Google Mobile Ads plug-in: it serves no ads and calls no network. It only keeps what a person
// would see, whether the banner shows and how many interstitials were shown, for the example and the tests to read.
namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public static bool showing;
		bool loaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { showing = loaded; }
		public void Hide() { showing = false; }
		public void Destroy() { showing = loaded = false; }
	}

	public class InterstitialAd
	{
		public static int shown;
		bool loaded;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; }

		// A loaded ad shows once, then is no longer loaded.
		public void Show()
		{
			if (loaded) shown++;
			loaded = false;
		}
	}
}
