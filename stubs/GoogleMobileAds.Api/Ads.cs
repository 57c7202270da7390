// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): ads load at once and show at once;
// an interstitial opens and is closed, a rewarded video opens, rewards and closes, all within Show().
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public List<string> TestDevices { get; } = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
			public AdRequest Build() { return request; }
		}
	}

	public class AdSize
	{
		public int Width { get; }
		public int Height { get; }
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static readonly AdSize SmartBanner = new AdSize(0, 0);
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	// what every ad format shares: a request loads it at once
	public abstract class AdBase
	{
		protected bool loaded;
		public bool IsDestroyed { get; protected set; }
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected void Load(AdRequest request, string adUnitId)
		{
			if (request == null || string.IsNullOrEmpty(adUnitId))
			{
				loaded = false;
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request" });
				return;
			}
			loaded = true;
			IsDestroyed = false;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}
		protected void Opening() { OnAdOpening?.Invoke(this, EventArgs.Empty); }
		protected void Closed() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
	}

	public class BannerView : AdBase
	{
		readonly string adUnitId;
		public AdSize Size { get; }
		public AdPosition Position { get; }
		// a loaded banner is shown at its position until destroyed
		public bool IsShowing { get { return loaded && !IsDestroyed; } }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; Size = adSize; Position = position; }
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
		public int timesShown { get; private set; }

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Load(request, adUnitId); }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			timesShown++;
			Console.WriteLine("[Ads] interstitial shown");
			Opening();
			Closed();
		}
		// frees the loaded ad; a later LoadAd loads a new one
		public void Destroy() { loaded = false; IsDestroyed = true; }
	}

	public class RewardBasedVideoAd : AdBase
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		static RewardBasedVideoAd() { Engine.resetHooks.Add(() => instance = null); }
		RewardBasedVideoAd() { }

		public int timesShown { get; private set; }
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) { Load(request, adUnitId); }
		public bool IsLoaded() { return loaded; }
		// the user watches the whole video: it opens, starts, rewards and closes
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			timesShown++;
			Console.WriteLine("[Ads] rewarded video shown");
			Opening();
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
			Closed();
		}
	}
}
