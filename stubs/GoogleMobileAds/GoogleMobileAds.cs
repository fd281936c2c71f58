// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api); not the real library.
// No ad network is reached: an interstitial never loads, so it is never shown.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { }

		public bool IsLoaded() => false;

		public void Show() { }

		public void Destroy() { }
	}
}
