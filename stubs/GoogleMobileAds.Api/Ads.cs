// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): ads load at once and show at once;
// an interstitial is closed, a rewarded video rewards and closes, both within Show().
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return request; }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class Reward : EventArgs { }
	public class AdFailedToLoadEventArgs : EventArgs { }

	// what every ad format shares: a request loads it at once
	public abstract class AdBase
	{
		protected bool loaded;
		public bool IsDestroyed { get; protected set; }
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;

		// a destroyed ad is released for good: it loads nothing
		protected void Load(AdRequest request, string adUnitId)
		{
			if (IsDestroyed) return;
			if (request == null || string.IsNullOrEmpty(adUnitId))
			{
				loaded = false;
				return;
			}
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}
		protected void Closed() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
	}

	public class BannerView : AdBase
	{
		readonly string adUnitId;
		public AdPosition Position { get; }
		// a loaded banner is shown at its position until destroyed
		public bool IsShowing { get { return loaded && !IsDestroyed; } }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; Position = position; }
		public void LoadAd(AdRequest request)
		{
			Load(request, adUnitId);
			if (IsShowing) Console.WriteLine("[Ads] banner shown at " + Position);
		}
		public void Destroy() { loaded = false; IsDestroyed = true; }
	}

	public class InterstitialAd : AdBase
	{
		readonly string adUnitId;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Load(request, adUnitId); }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[Ads] interstitial shown");
			Closed();
		}
		// frees the ad; a new InterstitialAd is needed for the next one
		public void Destroy() { loaded = false; IsDestroyed = true; }
	}

	public class RewardBasedVideoAd : AdBase
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		static RewardBasedVideoAd() { Engine.resetHooks.Add(() => instance = null); }
		RewardBasedVideoAd() { }

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) { Load(request, adUnitId); }
		public bool IsLoaded() { return loaded; }
		// the user watches the whole video: it rewards and closes
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[Ads] rewarded video shown");
			OnAdRewarded?.Invoke(this, new Reward());
			Closed();
		}
	}
}
