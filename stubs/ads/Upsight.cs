// Plain stand-in for the Upsight SDK (an ad service): each call prints what the network was
// asked to do.
using System;
using System.Collections.Generic;

public static class Upsight
{
	public static void init(string appToken, string appSecret, string gcmProjectNumber) => Console.WriteLine("Upsight: initialised " + appToken);
	public static void requestAppOpen() => Console.WriteLine("Upsight: app open reported");

	public static void sendContentRequest(string placementId, bool showsOverlay, bool shouldAnimate, Dictionary<string, object> dimensions) =>
		Console.WriteLine("Upsight: content for " + placementId + " requested and shown");
}
