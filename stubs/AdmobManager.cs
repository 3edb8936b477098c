// Stand-in for the AdMob ad service's manager, not the real one: it counts and prints each
// interstitial asked for, and shows none.
using System;

public class AdmobManager
{
	public static AdmobManager instance = new AdmobManager();
	/// <summary>How many interstitials were asked for.</summary>
	public int interstitials;

	public void showGameOverInterstitial()
	{
		interstitials++;
		Console.WriteLine("AdmobManager: interstitial asked for (" + interstitials + "), none shown");
	}
}
