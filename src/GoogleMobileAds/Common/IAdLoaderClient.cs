namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    // The ad loader client interface.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// The outcome of LoadAd arrives through one of these two events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Requests the ad from Google.
        void LoadAd(AdRequest request);
    }
}
