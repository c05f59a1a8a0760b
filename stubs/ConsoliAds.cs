// Stand-in for the ConsoliAds ad SDK: it says which ad it would show, and shows none.
using System;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowBanner(int sceneIndex) { Console.WriteLine("ConsoliAds: banner shown (scene index " + sceneIndex + ")"); }
	public void HideBanner() { Console.WriteLine("ConsoliAds: banner hidden"); }
	public void ShowInterstitial(int sceneIndex) { Console.WriteLine("ConsoliAds: interstitial ad (scene index " + sceneIndex + ")"); }
	public void ShowRewardedVideo(int sceneIndex) { Console.WriteLine("ConsoliAds: video ad (scene index " + sceneIndex + ")"); }
}
