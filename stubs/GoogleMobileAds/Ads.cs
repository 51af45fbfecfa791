// Stand-in for the Google Mobile Ads SDK: the ad views hand each call to a client, and the
// stand-in network fills every request at once and prints each ad loaded and shown.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new BannerClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request)
		{
			client.LoadAd(request);
		}
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new InterstitialClient();

		public InterstitialAd(string adUnitId)
		{
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			client.LoadAd(request);
		}

		public bool IsLoaded()
		{
			return client.IsLoaded();
		}

		public void Show()
		{
			client.ShowInterstitial();
		}
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	// A loaded banner shows at its position until hidden.
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		string unit;
		AdPosition position;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			unit = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("Ad: banner " + unit + " loaded");
			ShowBannerView();
		}

		public void ShowBannerView()
		{
			Console.WriteLine("Ad: banner " + unit + " shown at " + position);
		}

		public void HideBannerView()
		{
			Console.WriteLine("Ad: banner " + unit + " hidden");
		}

		public void DestroyBannerView()
		{
			HideBannerView();
		}
	}

	// An interstitial shows once per load.
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		string unit;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId)
		{
			unit = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("Ad: interstitial " + unit + " loaded");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void ShowInterstitial()
		{
			loaded = false;
			Console.WriteLine("Ad: interstitial " + unit + " shown");
		}

		public void DestroyInterstitial()
		{
			loaded = false;
		}
	}
}
