namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for custom in-app purchase processor.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Call when a request for processing custom in-app purchase properly.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
