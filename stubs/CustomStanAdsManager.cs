// Stand-in for the ad service, which is not rebuilt: it shows no ad, keeps whether an interstitial is
// loaded and counts the interstitials it would show.
public class CustomStanAdsManager
{
    public static readonly CustomStanAdsManager Instance = new CustomStanAdsManager();

    public bool isInterstitialLoaded;
    public int interstitialsShown;

    public void LoadInterstitial() => isInterstitialLoaded = true;

    public void ShowInterstitial()
    {
        if (isInterstitialLoaded)
        {
            interstitialsShown++;
        }
    }
}
