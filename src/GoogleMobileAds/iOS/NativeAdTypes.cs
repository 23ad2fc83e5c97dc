#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Native ad types to be used by an AdLoader.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// Whether to request a Custom Native Template ad.
        /// </summary>
        public bool CustomTemplateAd;

        /// <summary>
        /// Whether to request an App Install ad.
        /// </summary>
        public bool AppInstallAd;

        /// <summary>
        /// Whether to request a Content Ad.
        /// </summary>
        public bool ContentAd;
    }
}
