using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Static, so any scene can post an event without a scene object.
/// </summary>
public static class gameAnalyticsManager {

	public static void postGaEvent(string ivEventName) {
		GameAnalytics.NewDesignEvent(ivEventName);
	}
}
