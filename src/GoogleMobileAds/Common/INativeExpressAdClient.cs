/*
 * Contract for a native express ad view that is created with an ad unit id, size and placement,
 * then loaded, shown, hidden or destroyed, with five lifecycle events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Overload placing the view at explicit x, y coordinates instead of an AdPosition.
        /// </summary>
        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
