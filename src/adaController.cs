/*
 * Picks an ad network for each of three scenes from a remote JSON answer and routes every later ad
 * call to the matching SDK. initObject fills three shared entries in adaConfig (scene ids 1 to 3,
 * each with its request address) and starts initAdnetwork, which fetches each address in turn,
 * reads adnetworkID and adProb, starts the chosen SDK and writes both values back into the entry.
 * The public methods then take a scene id, find that entry's adnetworkID (0 when nothing matches)
 * and switch on it. Banner and interstitial objects created by one method are read by others, so
 * requestBanner must come before showBanner and destroyBanner. loadInterstitial caches an ad for
 * showInterstitial to use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using MiniJSON;

/// <summary>
/// Implements IRevMobListener. The methods in the Revmob region are the listener members, and they
/// only write debug output.
/// </summary>
public class adaController : MonoBehaviour, IRevMobListener {
	#region // ------------ MEMBER ------------ * * * * * * * * * * * * * * * * * * * * * * * 

	// fixed consts (value normaly not changed for an App)
	// InMobi
	private const string gcInmobiAppIdAndroid	     = "YOUR_INMOBI_ANDROID_APP_ID";
	private const string gcInmobiAppIdIOS 		     = "YOUR_INMOBI_IOS_APP_ID";
	// Upsight
	private const string gcUpsightAndroidAppToken    = "YOUR_UPSIGHT_ANDROID_APP_TOKEN";
	private const string gcUpsightAndroidAppSecret 	 = "YOUR_UPSIGHT_ANDROID_APP_SECRET";
	private const string gcUpsightGcmProjectNumber 	 = "";
	private const string gcUpsightIosAppToken 		 = "YOUR_UPSIGHT_IOS_APP_TOKEN";
	private const string gcUpsightIosAppSecret 		 = "YOUR_UPSIGHT_IOS_APP_SECRET";
	/// <summary>
	/// Read by showInterstitial when network 5 is active. It is passed to
	/// Upsight.sendContentRequest.
	/// </summary>
	private const string gcUpsightAndroidPlacementID = "cannons_android";
	private const string gcUpsightIosPlacementID     = "cannons_ios";
	// Vungle
	private const string gcVungleAndroidAppID 		 = "YOUR_VUNGLE_ANDROID_APP_ID";
	private const string gcVungleIosAppID 			 = "YOUR_VUNGLE_IOS_APP_ID";

	// private member variables
	private object gvObj;
	
	// Revmob
	private static readonly Dictionary<string, string> gcRevmobAppIds = new Dictionary<string, string> {
		{ "Android", "YOUR_REVMOB_ANDROID_APP_ID" },
		{ "IOS",     "YOUR_REVMOB_IOS_APP_ID" }
	};	
	private RevMob gvRevmob;
	/// <summary>
	/// Set by loadInterstitial for network 3. showInterstitial skips showing while this is still
	/// null.
	/// </summary>
	private RevMobFullscreen gvRevmobFullscreen;
	private RevMobPopup gvRevmobPopup;
	private RevMobLink gvRevmobAdLink;
	private RevMobBanner gvRevmobBanner;

	// Admob
	private string gvAdmobAdUnitID;

	// Upsight
	private string gvUpsightPlacementID;
	
	// adnetwork configuration
	private string gcAdaURL 					= "http://ads.example/ada/GetActiveAdnetwork.php?appID=YOUR_APP_ID&sceneID=";
	private string gcAdmobAdUnitIDAndroid 			= "YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	private string gcAdmobAdUnitIDiOS 			= "YOUR_ADMOB_IOS_INTERSTITIAL_AD_UNIT_ID";
	private string gcAdmobAdUnitIDAndroidBanner 	= "YOUR_ADMOB_ANDROID_BANNER_AD_UNIT_ID";
	private string gcAdmobAdUnitIDiOSBanner 		= "YOUR_ADMOB_IOS_BANNER_AD_UNIT_ID";

	/// <summary>
	/// Gates most logging. It starts true, but Start clears it, so gated messages appear only for
	/// calls made before this component's Start runs.
	/// </summary>
	private bool gvDebugActive = true;

	#endregion // member

	#region // ------------ METHODES ------------ * * * * * * * * * * * * * * * * * * * * * * * 

	void Start() { 
		gvDebugActive = false;
	}
	/// <summary>
	/// Writes the RevMob banner size and offsets into adaConfig from the screen size. For a 1080 by
	/// 1920 screen: height 1080/8.53 truncates to 126, width 1080/1.22 to 885, x offset 1080/3.8/3
	/// to 94, and y offset (1920 - 2*126)/2 = 834.
	/// </summary>
	private void calcRevmobBannerDimensionsAndroid() {
		adaConfig.gvRevmobBannerHeight			= (int)Mathf.Abs(Screen.width/8.53f);
		adaConfig.gvRevmobBannerWidth			= (int)Mathf.Abs(Screen.width/1.22f);
		adaConfig.gvRevmobBannerXOffset			= (int)Mathf.Abs(Screen.width/3.8f/3f);
		adaConfig.gvRevmobBannerYOffset			= Mathf.Abs((Screen.height-2*adaConfig.gvRevmobBannerHeight)/2);
	}
	/// <summary>
	/// Uses the same x and y formulas as the Android version, but with half the height and width.
	/// For a 1080-wide screen this gives a height of 63 and a width of 442.
	/// </summary>
	private void calcRevmobBannerDimensionsIOS() {
		adaConfig.gvRevmobBannerHeight			= (int)Mathf.Abs(Screen.width/17.06f);
		adaConfig.gvRevmobBannerWidth			= (int)Mathf.Abs(Screen.width/2.44f);
		adaConfig.gvRevmobBannerXOffset			= (int)Mathf.Abs(Screen.width/3.8f/3f);
		adaConfig.gvRevmobBannerYOffset			= Mathf.Abs((Screen.height-2*adaConfig.gvRevmobBannerHeight)/2);
	}
	
	public void initObject() {
        // Get configuration object
        if (gvDebugActive) { 
			Debug.Log("Init adnetwork configurator");
		}
		// The three entries indexed below assume initObj has made room for at least three.
		adaConfig.initObj (3);
		adaConfig.gaAdaConfig[0].sceneId = 1; // menu
		adaConfig.gaAdaConfig[1].sceneId = 2; // levels
		adaConfig.gaAdaConfig[2].sceneId = 3; // stage
		adaConfig.gaAdaConfig[0].url     = gcAdaURL + adaConfig.gaAdaConfig[0].sceneId;
		adaConfig.gaAdaConfig[1].url     = gcAdaURL + adaConfig.gaAdaConfig[1].sceneId;
		adaConfig.gaAdaConfig[2].url     = gcAdaURL + adaConfig.gaAdaConfig[2].sceneId;
		// The fetches run as a coroutine, so initObject returns before any network is chosen.
		// Until the coroutine finishes, each entry keeps whatever adnetworkID it already had.
		StartCoroutine(initAdnetwork());
	}
	IEnumerator initAdnetwork () {
		// Waits half a second, then handles the entries one at a time. Each request is awaited
		// before the next one starts.
		yield return new WaitForSeconds(0.5f);
		int lvAdaConfigIndex = 0;
		if (gvDebugActive) { 
			Debug.Log("Starting ada call.");
		}
		
		foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
		{
			if (gvDebugActive) { 
				Debug.Log("Started ada call URL: " + lsAdaConfig.url);
			}
		
			WWW lvRequestAttempt = new WWW(lsAdaConfig.url);
			
			yield return lvRequestAttempt;
			int lvAdnetworkID = 0;
			int lvAdProb = 0;
			// A null error counts as success. Deserialize returns a dictionary only for a JSON
			// object, so any other body leaves both values at 0.
			if (lvRequestAttempt.error == null)
			{
				Dictionary<string, object> lvResponse = Json.Deserialize(lvRequestAttempt.text) as Dictionary<string, object>;
	
				object lvValue = 0;
				if (lvResponse != null && lvResponse.TryGetValue ("adnetworkID", out lvValue)) {
					if (gvDebugActive) { 
						Debug.Log("ad network config found:" + lvValue.ToString());
					}
					// A response such as {"adnetworkID":4,"adProb":3} gives network 4 with an
					// adProb of 3. A value that Convert.ToInt32 cannot read throws, which ends the
					// coroutine.
					lvAdnetworkID = System.Convert.ToInt32(lvValue);
				} else {
					if (gvDebugActive) { 
						Debug.Log("ad network config not found");
					}
					lvAdnetworkID = 0;
				}
				if (lvResponse != null && lvResponse.TryGetValue ("adProb", out lvValue)) {
				if (gvDebugActive) { 
					Debug.Log("ad network probabilty found:" + lvValue.ToString());
				}
				lvAdProb = System.Convert.ToInt32(lvValue);
				} else {
					if (gvDebugActive) { 
						Debug.Log("ad network probabilty not found");
					}
					lvAdProb = 0;
				}
			}
			else
			{
				if (gvDebugActive) { 
					Debug.Log("Error occurred on ada call! URL: " + lsAdaConfig.url);
				}
				// A failed request is logged even when debugging is off, and the scene falls back
				// to 0/0, meaning no ad.
				Error(lvRequestAttempt);
				lvAdnetworkID = 0;
				lvAdProb = 0;
			}
			
			// init
			switch(lvAdnetworkID)
			{
			case 0:
				// no ad
				break;
			case 1:
				break;
			case 2:
				if (gvDebugActive) { 
					Debug.Log("Init ad");
				}
				
				InMobiAndroid.initialize(gcInmobiAppIdAndroid);
				
				break;
			case 3:
				if (gvDebugActive) { 
					Debug.Log("Init ad");
				}
				// The started RevMob session is shared through adaConfig. loadInterstitial and
				// requestBanner use it to create fullscreen ads and banners.
				adaConfig.gvRevmobObj = RevMob.Start(gcRevmobAppIds, "adManager");
                if (adaConfig.gvRevmobObj != null) {
                    adaConfig.gvRevmobObj.SetTestingMode(RevMob.Test.DISABLED);
                }

			    break;
			case 4:
				if (gvDebugActive) {
					Debug.Log("Init ad");
				}

				// For Android
				gvAdmobAdUnitID 			= gcAdmobAdUnitIDAndroid;
				if (gvDebugActive) {
					Debug.Log("Admob AdUnitID: " + gvAdmobAdUnitID);
				}
				// This only builds the interstitial. loadInterstitial loads it, and the show
				// methods check IsLoaded first.
				adaConfig.gvAdmobObj 	= new InterstitialAd(gvAdmobAdUnitID);

				break;
			case 5:
				if (gvDebugActive) { 
					Debug.Log("Init ad");
				}	
				// Calls init and then requestAppOpen for Upsight, passing the Android token and
				// secret with an empty third argument.
				Upsight.init(gcUpsightAndroidAppToken, gcUpsightAndroidAppSecret, string.Empty);
				Upsight.requestAppOpen ();
				break;
			case 6:
				if (gvDebugActive) { 
					Debug.Log("Vungle: Init ad");
				}	
				Vungle.init(gcVungleAndroidAppID, gcVungleIosAppID);
				break;
			case 7:
				if (gvDebugActive) { 
					Debug.Log("Init ad");
				}
				Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID",
					"YOUR_CHARTBOOST_APP_SIGNATURE");
				break;
			}
			
			// Results are written by position, which matches the foreach order. A failed fetch
			// stores 0/0 here.
			adaConfig.gaAdaConfig[lvAdaConfigIndex].adnetworkID	= lvAdnetworkID;
			adaConfig.gaAdaConfig[lvAdaConfigIndex].adProb		= lvAdProb;
			lvAdaConfigIndex++;
		}
	}
	// returns the ad Prob (there impression for scene)
	public int getAdProb(int ivSceneID) {
		// Scans for the first entry whose sceneId matches. It returns 0 when no entry matches or
		// when gaAdaConfig is null. Example: after scene 2 received adProb 3, getAdProb(2) returns
		// 3.
		int lvAdProb = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdProb = lsAdaConfig.adProb;
					break;
				} else {
					lvAdProb = 0;
				}
			}
		}
		return lvAdProb;
	}
	// need to cache some ads e.g. Admob, InMobi
	public void loadInterstitial(int ivSceneID) {
		// Uses the same scene lookup. Caching happens for InMobi, RevMob, Admob and Chartboost.
		// Networks 5 and 6 only log here, and 0, 1 and unknown ids do nothing.
		int lvAdnetworkID = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdnetworkID = lsAdaConfig.adnetworkID;
					break;
				} else {
					lvAdnetworkID = 0;
				}
			}
		}
		if (gvDebugActive) { 
			Debug.Log("Active Adnetwork: " + lvAdnetworkID);
		}
	
		switch(lvAdnetworkID)
		{
		case 0:
			// no ad
			break;
		case 1:
			break;
		case 2:
			if (gvDebugActive) { 
				Debug.Log("Cache ad");
			}
			InMobiAndroid.loadInterstitial(gcInmobiAppIdAndroid);
			break;
		case 3:
			if (gvDebugActive) { 
				Debug.Log("Cache ad");
			}
			if (adaConfig.gvRevmobObj != null) {
				// Each call replaces the previous fullscreen object. showInterstitial shows the
				// most recent one.
				gvRevmobFullscreen = adaConfig.gvRevmobObj.CreateFullscreen();
			}
			break;
		case 4:
			if (gvDebugActive) { 
				Debug.Log("Cache ad Admob");
			}
            // Create an empty ad request.
            if (adaConfig.gvAdmobObj != null) {
	            // The interstitial is loaded with a plain request, not the test-device request
	            // that banners use.
	            AdRequest request = new AdRequest.Builder().Build();
	            // Load the interstitial with the request.
	            adaConfig.gvAdmobObj.LoadAd(request);
            }
			break;
		case 5:
			if (gvDebugActive) { 
				Debug.Log("Cache ad Upsight");
			}	
		    break;
		case 6:
			if (gvDebugActive) { 
				Debug.Log("Cache ad Vungle");
			}	
		    break;
		case 7:
			if (gvDebugActive) { 
				Debug.Log("Cache ad");
			}
			Chartboost.CBBinding.cacheInterstitial("default");
		    break;
		default:
		    break;
		}
	}
	// Displays Banner
	public void showBanner(int ivSceneID) {
		// lvAdnetworkID stays 0 unless a matching sceneId is found. That gives the same result as
		// the scans in the other methods.
		int lvAdnetworkID = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdnetworkID = lsAdaConfig.adnetworkID;
					break;
				}
			}
		}
		switch(lvAdnetworkID)
		{
		case 0:
			// no ad
			break;
		case 1:
			break;
		case 2:
			if (gvDebugActive) { 
				Debug.Log("Show banner ad");
			}
			// For InMobi the banner is created here rather than in requestBanner, at the bottom
			// centre in 320x50.
			InMobiAndroid.createBanner(InMobiAdPosition.BOTTOM_CENTER, gcInmobiAppIdAndroid, InMobiAdSize.AdSize_320x50, 20); // rev 20
			break;
		case 3:
			if (gvDebugActive) { 
				Debug.Log(">>> Revmob Show banner ad");
			}
			// Relies on requestBanner having set adaConfig.gvRevmobBanner for this scene, since
			// nothing here creates it.
			adaConfig.gvRevmobBanner.Show();
			break;
		case 4:
			if (gvDebugActive) { 
				Debug.Log("Show banner ad");
			}
			// For network 4 this shows the interstitial from loadInterstitial, but only once it
			// has finished loading.
			if (adaConfig.gvAdmobObj != null && adaConfig.gvAdmobObj.IsLoaded()) {
				adaConfig.gvAdmobObj.Show();
			}
			break;
		case 5:
			if (gvDebugActive) { 
				Debug.Log("Show banner ad");
			}
	
		    break;
		case 6:
			if (gvDebugActive) { 
				Debug.Log("Show banner ad");
			}	
		    break;
		case 7:
			// no banners supported
			break;
		default:
		    break;
		}
	}

    // Returns an AdRequest with custom ad targeting.
    private AdRequest createAdRequest() {
        // Marks the simulator and one listed device as test devices. requestBanner uses this
        // request for the Admob banner.
        return new AdRequest.Builder()
				.AddTestDevice(AdRequest.TestDeviceSimulator)                       // Simulator.
				.AddTestDevice("YOUR_TEST_DEVICE_ID")    // Android test device
				.Build();
    }
	
	// request Banner
	public void requestBanner(int ivSceneID) {
		// Creates the banner object for RevMob or Admob only. Other networks need no step here, or
		// create their banner in showBanner.
		int lvAdnetworkID = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdnetworkID = lsAdaConfig.adnetworkID;
					break;
				}
			}
		}
		switch(lvAdnetworkID)
		{
		case 0:
			// no ad
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			if (gvDebugActive) { 
				Debug.Log(">>> Revmob request banner");
			}
			// Writes the sizes into adaConfig first, because CreateBanner reads them. On a
			// 1080-wide screen the banner sits at the bottom with x 94, y 0, width 885 and height
			// 126.
			calcRevmobBannerDimensionsAndroid();
			// Needs adaConfig.gvRevmobObj from initAdnetwork case 3. The result is read by
			// showBanner and destroyBanner.
			adaConfig.gvRevmobBanner = adaConfig.gvRevmobObj.CreateBanner(
				RevMob.Position.BOTTOM 
				,adaConfig.gvRevmobBannerXOffset 
				,0 
				,adaConfig.gvRevmobBannerWidth 
				,adaConfig.gvRevmobBannerHeight);
			break;
		case 4:
			if (gvDebugActive) { 
				Debug.Log("Show ad");
			}
			// Create a banner.
			adaConfig.gvAdmobBannerObj = new BannerView(gcAdmobAdUnitIDAndroidBanner,
				AdSize.SmartBanner, AdPosition.Bottom);
			adaConfig.gvAdmobBannerObj.AdLoaded += HandleAdLoaded;
			adaConfig.gvAdmobBannerObj.AdFailedToLoad += HandleAdFailedToLoad;
			adaConfig.gvAdmobBannerObj.AdOpened += HandleAdOpened;
			adaConfig.gvAdmobBannerObj.AdClosing += HandleAdClosing;
			adaConfig.gvAdmobBannerObj.AdClosed += HandleAdClosed;
			adaConfig.gvAdmobBannerObj.AdLeftApplication += HandleAdLeftApplication;
			// Load the banner with the request.
			adaConfig.gvAdmobBannerObj.LoadAd(createAdRequest());
			break;
		case 5:
			if (gvDebugActive) { 
				Debug.Log("Upsight: Show ad");
			}	
		    break;
		case 6:
			break;
		case 7:
			break;
		default:
		    break;
		}
	}
	// destroy Banner
	public void destroyBanner(int ivSceneID) {
		// Undoes requestBanner or showBanner for the network found for this scene.
		int lvAdnetworkID = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdnetworkID = lsAdaConfig.adnetworkID;
					break;
				}
			}
		}
		switch(lvAdnetworkID)
		{
		case 0:
			// no ad
			break;
		case 1:
			break;
		case 2:
			if (gvDebugActive) { 
				Debug.Log("destroyBanner");
			}		
			InMobiAndroid.destroyBanner();
			break;
		case 3:
			if (gvDebugActive) { 
				Debug.Log("destroyBanner");
			}	
			// Hides and releases the banner, then clears the reference. A later destroyBanner for
			// RevMob needs a new requestBanner first.
			adaConfig.gvRevmobBanner.Hide();
			adaConfig.gvRevmobBanner.Release();
			adaConfig.gvRevmobBanner = null;
			break;
		case 4:
			if (gvDebugActive) { 
				Debug.Log("destroyBanner");
			}	
			// Hides and destroys the Admob banner, but the reference in adaConfig stays set.
			adaConfig.gvAdmobBannerObj.Hide();
			adaConfig.gvAdmobBannerObj.Destroy();
			break;
		case 5:
			if (gvDebugActive) { 
				Debug.Log("destroyBanner");
			}	
		    break;
		case 6:
			break;
		case 7:
			break;
		default:
		    break;
		}
	}
	
	/// <summary>
	/// Shows from cache where the network allows it. InMobi, RevMob, Admob, Vungle and Chartboost
	/// check readiness or null first, while Upsight sends a content request directly.
	/// </summary>
	public void showInterstitial(int ivSceneID) {
		int lvAdnetworkID = 0;
		if (adaConfig.gaAdaConfig != null) {
			foreach (adaConfig.gsAdaConfig lsAdaConfig in adaConfig.gaAdaConfig)
			{
				if (lsAdaConfig.sceneId == ivSceneID) {
					lvAdnetworkID = lsAdaConfig.adnetworkID;
					break;
				}
			}
		}
		switch(lvAdnetworkID)
		{
		case 0:
			// no ad
			break;
		case 1:
			break;
		case 2:
			if (gvDebugActive) { 
				Debug.Log("Show ad");
			}
			// InMobi reports its interstitial state as a string, and only "READY" leads to a show.
			if(InMobiAndroid.getInterstitialState() == "READY") {
				InMobiAndroid.showInterstitial();
			}
			break;
		case 3:
			if (gvDebugActive) { 
				Debug.Log("Show ad");
			}
			if (gvRevmobFullscreen != null) {
				gvRevmobFullscreen.Show();
			}
			break;
		case 4:
			if (gvDebugActive) { 
				Debug.Log("Show ad");
			}
			// Load/Show the interstitial with the request.
			if (adaConfig.gvAdmobObj != null && adaConfig.gvAdmobObj.IsLoaded()) {
				adaConfig.gvAdmobObj.Show();
			}
			break;
		case 5:
			if (gvDebugActive) { 
				Debug.Log("Upsight: Show ad");
			}	
		    // Show an interstitial ad from Upsight
			gvUpsightPlacementID = gcUpsightAndroidPlacementID;
			if (gvDebugActive) { 
				Debug.Log("Palcement ID: " + gvUpsightPlacementID);
			}	
			Upsight.sendContentRequest(gvUpsightPlacementID, true, true, null);
			break;
		case 6:
			if (gvDebugActive) { 
				Debug.Log("Vungle: Show ad");
			}	
		    // Show an interstitial ad from Vungle
			if(Vungle.isAdvertAvailable()) {  // check that there is something cached
				if (gvDebugActive) { 
					Debug.Log("Vungle: Ad available");
				}	
				Vungle.displayAdvert(true); // displays a fullscreen incentivized advert
			}
			else {
				if (gvDebugActive) { 
					Debug.Log("Vungle: Ad not available");
				}	
			}
		    break;
		case 7:
			if (gvDebugActive) { 
				Debug.Log("Show ad");
			}
			// Show an interstitial ad from Chartboost
			if(Chartboost.CBBinding.hasCachedInterstitial ("default"))
			{
			    // Shows the cached Chartboost ad and immediately caches the next one for the
			    // following call. When nothing is cached, the message is logged regardless of
			    // gvDebugActive.
			    Chartboost.CBBinding.showInterstitial("default");
        		Chartboost.CBBinding.cacheInterstitial ("default");
			} else {
				Debug.Log("No ad cached");
		}
		    break;
		default:
		    break;
		}
	}
	
	/// <summary>
	/// Logs the request's url, text and error unconditionally. initAdnetwork calls this when a
	/// fetch fails.
	/// </summary>
	void Error(WWW errorObj) {
			Debug.Log( "URL:" + errorObj.url ); 
			Debug.Log( "TEXT:" + errorObj.text ); 
			Debug.Log( "ERROR:" + errorObj.error ); 
	}	
			
	#endregion // methodes
	
	#region // ------------ Revmob ------------ * * * * * * * * * * * * * * * * * * * * * * * 
	
	public void SessionIsStarted ()
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - Session Started");
		}
	}
	
	public void SessionNotStarted (string message)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - Session not started");
		}
	}
	
	public void AdDidReceive (string revMobAdType)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - AdDidReceive: " + revMobAdType);
		}
	}
	
	public void AdDidFail (string revMobAdType)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - AdDidFail: " + revMobAdType);
		}
	}
	
	public void AdDisplayed (string revMobAdType)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - AdDisplayed: " + revMobAdType);
		}
	}
	
	public void UserClickedInTheAd (string revMobAdType)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - AdClicked: " + revMobAdType);
		}
	}
	
	public void UserClosedTheAd (string revMobAdType)
	{
		if (gvDebugActive) { 
			Debug.Log(">>> Revmob - AdClosed: " + revMobAdType);
		}
	}
	
	/// <summary>
	/// These two RevMob callbacks have empty bodies.
	/// </summary>
	public void InstallDidReceive(string message) {
	}
	
	public void InstallDidFail(string message) {
	}
	
	#endregion // Revmob

	#region // ------------ Admob ------------ * * * * * * * * * * * * * * * * * * * * * * * 

    #region Admob Banner callback handlers
    /// <summary>
    /// requestBanner subscribes these banner handlers. Each one prints only when gvDebugActive is
    /// set.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleAdLoaded event received.");
		}
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
		}
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleAdOpened event received");
		}
    }

    private void HandleAdClosing(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleAdClosing event received");
		}
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleAdClosed event received");
		}
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleAdLeftApplication event received");
		}
    }
    #endregion
	
	
    #region Admob Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialLoaded event received.");
		}
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		}
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialOpened event received");
		}
    }

    private void HandleInterstitialClosing(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialClosing event received");
		}
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialClosed event received");
		}
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
		if (gvDebugActive) { 
        	MonoBehaviour.print("HandleInterstitialLeftApplication event received");
		}
    }
	
    #endregion
	
	#endregion // Admob Banner and Interstitial
	
    #region Vungle callback handlers
    /// <summary>
    /// Subscribes to Vungle's static events while enabled, and OnDisable removes the same three.
    /// Repeated enable and disable cycles therefore never stack handlers.
    /// </summary>
    void OnEnable () {
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdEndedEvent += onAdEndedEvent;
        Vungle.onAdViewedEvent += onAdViewedEvent;
    }


    void OnDisable () {
        Vungle.onAdStartedEvent -= onAdStartedEvent;
        Vungle.onAdEndedEvent -= onAdEndedEvent;
        Vungle.onAdViewedEvent -= onAdViewedEvent;
    }


    void onAdStartedEvent() {
		if (gvDebugActive) { 
        	Debug.Log("onAdStartedEvent");		
		}
    }


    void onAdEndedEvent() {
		if (gvDebugActive) { 
        	Debug.Log("onAdEndedEvent");		
		}
    }


    /// <summary>
    /// Logs how much of the ad was watched against its full length, as reported by Vungle.
    /// </summary>
    void onAdViewedEvent(double watched, double length) {
		if (gvDebugActive) { 
        	Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);		
		}
    }
  #endregion Vungle callback handlers


}
