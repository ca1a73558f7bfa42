// Stand-in for the UM_ ad and share plug-in: no ads, no network. Init marks it inited, an
// interstitial prints "ad interstitial" and a share prints "share <text>".
using System;

public class UM_AdManager
{
	public static UM_AdManager instance = new UM_AdManager();

	public bool IsInited { get; private set; }

	public void Init() { IsInited = true; }

	public void StartInterstitialAd() { Console.WriteLine("ad interstitial"); }
}

public static class UM_ShareUtility
{
	public static void FacebookShare(string text) { Console.WriteLine("share " + text); }
}
