// Stand-in for the AdMob plugin for Android (AdMobAndroid, AdMobAndroidManager), an ad service that is not rebuilt:
// it shows nothing. An interstitial is ready once requested; the host raises the events when the player taps an ad.
using System;

public static class AdMobAndroid
{
	// the unit of the interstitial requested and not yet shown
	public static string requested;
	public static int shown;
	public static void requestInterstital(string adUnitId) { requested = adUnitId; }
	public static bool isInterstitalReady() { return requested != null; }

	public static void displayInterstital()
	{
		requested = null;
		shown++;
	}
}

public static class AdMobAndroidManager
{
	public static event Action leavingApplicationEvent;
	public static event Action interstitialLeavingApplicationEvent;

	public static void leavingApplication()
	{
		if(leavingApplicationEvent != null)
			leavingApplicationEvent();
	}

	public static void interstitialLeavingApplication()
	{
		if(interstitialLeavingApplicationEvent != null)
			interstitialLeavingApplicationEvent();
	}
}
