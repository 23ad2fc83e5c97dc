namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Resolution status of in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>Failure to complete the purchase.</summary>
        Failure = 0,

        /// <summary>Successful in-app purchase.</summary>
        Success = 1,

        /// <summary>User has cancelled the transaction.</summary>
        Cancelled = 2,

        /// <summary>Purchase indicates an invalid product.</summary>
        InvalidProduct = 3
    }
}
