/// <summary>
/// Full-screen ads through ConsoliAds: Ads an interstitial, VideoAds a video ad.
/// </summary>
public class AdManager {

	public static void Ads()
	{
		ConsoliAds.Instance.ShowInterstitial (0);
	}

	public static void VideoAds()
	{
		ConsoliAds.Instance.ShowRewardedVideo (0);
	}
}
