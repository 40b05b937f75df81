// Stand-in for the Facebook SDK, whose sign-in and feed can't be reached here: Init and Login call
// back at once, Login always signs in, and Feed prints the post instead of publishing it.
using System;

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult { }

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		Console.WriteLine("facebook: logged in for " + scope);
		callback(new FBResult());
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference, object properties,
		FacebookDelegate callback)
	{
		Console.WriteLine("facebook feed: " + linkDescription + " [" + picture + "]");
		callback(new FBResult());
	}
}
