/*
 * Internal contract for an ad loader: LoadAd takes a request, and the outcome arrives through the
 * failure event or the custom-template-loaded event.
 */
#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
