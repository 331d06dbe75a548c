// Plain stand-in for the Chartboost SDK (an ad service): each call prints what the network was
// asked to do; a cache makes that location ready, and a show prints that it was shown.
using System;
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature) => Console.WriteLine("Chartboost: initialised " + appId);

		public static void cacheInterstitial(string location)
		{
			Console.WriteLine("Chartboost: interstitial " + location + " cached");
			cached.Add(location);
		}

		public static bool hasCachedInterstitial(string location) => cached.Contains(location);

		public static void showInterstitial(string location)
		{
			Console.WriteLine("Chartboost: interstitial " + location + " shown");
			cached.Remove(location);
		}
	}
}
