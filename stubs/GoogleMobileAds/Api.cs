// Stand-in for the Google Mobile Ads SDK, not the SDK itself: no network; loading and showing an ad print a line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine($"[ad] banner {adUnitId} loaded at the {position}");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine($"[ad] interstitial {adUnitId} loaded");
        }

        public bool IsLoaded() => loaded;

        /// <summary>An interstitial shows once; a new one has to be loaded after it.</summary>
        public void Show()
        {
            loaded = false;
            Console.WriteLine($"[ad] interstitial {adUnitId} shown");
        }
    }
}
