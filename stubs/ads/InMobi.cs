// Plain stand-in for the InMobi Android SDK (an ad service): each call prints what the network
// was asked to do; a load makes the interstitial "READY", and a show prints that it was shown.
using System;

public enum InMobiAdPosition { BOTTOM_CENTER }

public enum InMobiAdSize { AdSize_320x50 }

public static class InMobiAndroid
{
	static string state = "INIT";

	public static void initialize(string appId) => Console.WriteLine("InMobi: initialised " + appId);

	public static void loadInterstitial(string appId)
	{
		Console.WriteLine("InMobi: interstitial loaded");
		state = "READY";
	}

	public static string getInterstitialState() => state;

	public static void showInterstitial()
	{
		Console.WriteLine("InMobi: interstitial shown");
		state = "INIT";
	}

	public static void createBanner(InMobiAdPosition position, string appId, InMobiAdSize size, int refresh) =>
		Console.WriteLine("InMobi: banner " + size + " shown at " + position);

	public static void destroyBanner() => Console.WriteLine("InMobi: banner destroyed");
}
