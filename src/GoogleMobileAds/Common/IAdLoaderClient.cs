#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines the AdLoader.AdLoaderClient interface, which is implemented by
    /// classes that can make native ad requests.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// The only loaded event is for custom native template ads, matching NativeAdType's sole
        /// member.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
