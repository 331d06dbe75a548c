// Plain stand-in for the RevMob SDK (an ad service): each call prints what the network was asked
// to do; creating a fullscreen ad loads it, and a show prints that it was shown.
using System;
using System.Collections.Generic;

public interface IRevMobListener
{
	void SessionIsStarted();
	void SessionNotStarted(string message);
	void AdDidReceive(string revMobAdType);
	void AdDidFail(string revMobAdType);
	void AdDisplayed(string revMobAdType);
	void UserClickedInTheAd(string revMobAdType);
	void UserClosedTheAd(string revMobAdType);
	void InstallDidReceive(string message);
	void InstallDidFail(string message);
}

public class RevMob
{
	public enum Test { DISABLED, WITH_ADS, WITHOUT_ADS }
	public enum Position { BOTTOM, TOP }

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		Console.WriteLine("RevMob: session started for " + appIds["Android"] + ", listener " + gameObjectName);
		return new RevMob();
	}

	public void SetTestingMode(Test mode) => Console.WriteLine("RevMob: testing mode " + mode);

	public RevMobFullscreen CreateFullscreen()
	{
		Console.WriteLine("RevMob: fullscreen loaded");
		return new RevMobFullscreen();
	}

	public RevMobBanner CreateBanner(Position position, int x, int y, int width, int height)
	{
		Console.WriteLine($"RevMob: banner {width}x{height} loaded at {position} x {x} y {y}");
		return new RevMobBanner();
	}
}

public class RevMobFullscreen
{
	public void Show() => Console.WriteLine("RevMob: fullscreen shown");
}

public class RevMobBanner
{
	public void Show() => Console.WriteLine("RevMob: banner shown");
	public void Hide() => Console.WriteLine("RevMob: banner hidden");
	public void Release() => Console.WriteLine("RevMob: banner released");
}

public class RevMobPopup { }

public class RevMobLink { }
