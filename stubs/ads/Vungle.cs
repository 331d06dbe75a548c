// Plain stand-in for the Vungle SDK (an ad service): each call prints what the network was asked
// to do; init caches an ad, and a show prints that it was shown.
using System;

public static class Vungle
{
	static bool cached;
	public static event Action onAdStartedEvent, onAdEndedEvent;
	public static event Action<double, double> onAdViewedEvent;

	public static void init(string androidAppId, string iosAppId)
	{
		Console.WriteLine("Vungle: initialised " + androidAppId + ", ad cached");
		cached = true;
	}

	public static bool isAdvertAvailable() => cached;

	public static void displayAdvert(bool incentivized)
	{
		Console.WriteLine("Vungle: advert shown");
		cached = false;
	}
}
