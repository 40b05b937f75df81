// Stand-in for the ad network, which can't be reached here: one client for banners and
// interstitials that prints each call and reports back through IAdListener. A load succeeds,
// unless failure holds the message that a failed load reports.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static string failure;
		IAdListener listener;
		string ad;
		bool loaded;

		internal AdNetworkClient(IAdListener listener)
		{
			this.listener = listener;
		}

		void Print(string what)
		{
			Console.WriteLine("ad: " + ad + " " + what);
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			ad = "banner " + adUnitId;
			Print("created, " + adSize.Width + "x" + adSize.Height + " at the " + position);
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			ad = "interstitial " + adUnitId;
			Print("created");
		}

		public void LoadAd(AdRequest request)
		{
			Print("loading for test devices " + string.Join(", ", request.TestDevices));
			if (failure != null)
			{
				if (listener != null) listener.FireAdFailedToLoad(failure);
				return;
			}
			loaded = true;
			if (listener != null) listener.FireAdLoaded();
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void ShowBannerView()
		{
			Print("shown");
		}

		public void HideBannerView()
		{
			Print("hidden");
		}

		public void DestroyBannerView()
		{
			Print("destroyed");
		}

		public void ShowInterstitial()
		{
			loaded = false;
			Print("shown, then closed");
			listener.FireAdOpened();
			listener.FireAdClosed();
		}

		public void DestroyInterstitial()
		{
			Print("destroyed");
		}
	}
}
