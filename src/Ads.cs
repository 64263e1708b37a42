using UnityEngine;
using GoogleMobileAds.Api;

//Banner at the bottom and an interstitial that the Player shows on the crash that ends the life
public class Ads : MonoBehaviour
{
    [SerializeField] private string BannerId;
    [SerializeField] private string InterstitialId;
    private BannerView banner;
    private InterstitialAd interstitial;

    public void RequestBanner()
    {
        banner = new BannerView(BannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest.Builder().Build());
    }

    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
