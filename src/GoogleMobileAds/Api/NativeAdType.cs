#region

using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents type of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is the only native ad type, with value 0.
        /// </summary>
        CustomTemplate
    }
}
