// Plain stand-in for the analytics SDK: a design event is printed.
using System;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) => Console.WriteLine("analytics: " + eventName);
	}
}
