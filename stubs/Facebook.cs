// Plain stand-in for the Facebook SDK (a sign-in service): init and log-in succeed at once, and
// a feed post prints what would be posted.
using System;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		Console.WriteLine("Facebook: initialised");
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		Console.WriteLine("Facebook: logged in with " + scope);
		IsLoggedIn = true;
		callback(new FBResult());
	}

	public static void Feed(string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", FacebookDelegate callback = null)
	{
		Console.WriteLine("Facebook: feed post \"" + linkName + "\" / \"" + linkDescription + "\" / \"" + linkCaption + "\" / " + picture);
		callback?.Invoke(new FBResult());
	}
}
