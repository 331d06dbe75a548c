using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Static, so the per-scene ad configuration and the shared ad objects survive scene loads.
/// adaController fills gaAdaConfig and reads it for each scene's calls.
/// </summary>
public static class adaConfig {

	/// <summary>
	/// One scene's ad settings: the network ID and probability the server answered for the URL.
	/// </summary>
	public struct gsAdaConfig {
		public int sceneId;
		public string url;
		public int adnetworkID;
		public int adProb;
	}

	public static gsAdaConfig[] gaAdaConfig;

	public static bool gvBannerIsActive = false;

	// Revmob
	public static RevMob gvRevmobObj;
	public static RevMobBanner gvRevmobBanner;
	public static int gvRevmobBannerHeight;
	public static int gvRevmobBannerWidth;
	public static int gvRevmobBannerXOffset;
	public static int gvRevmobBannerYOffset;

	// Admob
	public static InterstitialAd gvAdmobObj;
	public static BannerView gvAdmobBannerObj;

	public static void initObj(int ivNum) {
		gaAdaConfig = new gsAdaConfig[ivNum];
	}
}
