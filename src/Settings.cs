public static class Settings
{
	// the paid version's flag: nothing sets it, ads stay on
	public static readonly bool proVersion = false;
	
	/// <summary>
	/// Clock start in seconds; 60 shows as 01:00.
	/// </summary>
	public static float time_attack_timer = 60f;
	public static float tournament_timer = 60f;
	
	// unix seconds of the last interstitial shown
	public static int lastInterstitial = 0;
	/// <summary>
	/// Tests expect this unit to be the one requested.
	/// </summary>
	public static string admobInterAd = "interstitial";
}
