namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for transaction information.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>Gets the product id of the purchased item.</summary>
        string ProductId { get; }

        /// <summary>
        /// Call when done with the transaction (e.g. finishes receiving and granting benefit of a
        /// purchase).
        /// </summary>
        void FinishPurchase();
    }
}
