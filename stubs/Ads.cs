// Stand-ins for the ad and analytics services (AdMob, Heyzap, Chartboost, Flurry and Google
// Analytics): no ads are fetched or shown and nothing is sent; each call prints one line
// saying what would have been shown or recorded.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		/// <summary>
		/// Size and position are dropped; only the ad unit id is kept, for the printed lines.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("[AdMob] banner loaded: " + adUnitId); }
		public void Show() { Debug.Log("[AdMob] banner shown: " + adUnitId); }
		public void Hide() { Debug.Log("[AdMob] banner hidden: " + adUnitId); }
		public void Destroy() { Debug.Log("[AdMob] banner destroyed: " + adUnitId); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("[AdMob] interstitial loaded: " + adUnitId); }
		public void Show() { Debug.Log("[AdMob] interstitial shown: " + adUnitId); }
		public void Destroy() { Debug.Log("[AdMob] interstitial destroyed: " + adUnitId); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Debug.Log("[Chartboost] interstitial cached: " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("[Chartboost] interstitial shown: " + location); }
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	/// <summary>
	/// The flags are ignored here.
	/// </summary>
	public static void start(string publisherId, int flags) { Debug.Log("[Heyzap] started: " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("[Heyzap] interstitial shown: " + tag); }
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void onStartSession(string apiKey) { Debug.Log("[Flurry] session started: " + apiKey); }
}

public static class Fields
{
	public const string SCREEN_NAME = "screenName";
}

public class EventHitBuilder
{
	internal string category, action;
	public EventHitBuilder SetEventCategory(string category) { this.category = category; return this; }
	public EventHitBuilder SetEventAction(string action) { this.action = action; return this; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Debug.Log("[Analytics] session started"); }
	public void Dispose() { Debug.Log("[Analytics] session ended"); }
	public void LogScreen(string screenName) { Debug.Log("[Analytics] screen: " + screenName); }
	public void SetOnTracker(string field, object value) { Debug.Log("[Analytics] " + field + " = " + value); }
	public void LogEvent(EventHitBuilder hit) { Debug.Log("[Analytics] event: " + hit.category + " / " + hit.action); }
}
