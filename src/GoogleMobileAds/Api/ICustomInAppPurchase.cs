namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for custom in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>Gets the product id.</summary>
        string ProductId { get; }

        /// <summary>
        /// Call when the app has determined that the state of an in-app purchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
