namespace GoogleMobileAds.Api
{
    /// <summary>
    /// For purchases using <see cref="StoreName.GooglePlay" /> for service.
    /// A valid Google Play public key for app must be provided for purchase validation by
    /// <see cref="IDefaultInAppPurchaseProcessor.AndroidPublicKey" />.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Call when the process of validating a purchase is properly done.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Validity checker for purchase.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// A valid Google Play public key for app used for receipt and signature validation.
        /// It is called when app's <see cref="StoreName.GooglePlay" /> is initialized.
        /// This key is obscured part of payload is encrypted using alpha conversion cipher.
        /// To retrieve the public key, double the value of 4th alphabet character from the first 14
        /// characters derived from obfuscated payload and append that at the end of the obfuscated
        /// payload.
        /// Example:
        /// [Input]XPj+iab6tYgaGyx78iEb2YjQLEQ3NU1KVUcPZkdDVh5nMWNxaTE4ZFUTJxYHfrpYjk...
        /// [Input's first 14 characters]XPj+iab6tYgaGy
        /// [Input payload after 14 characters]x78iEb2YjQLEQ3NU1KVUcPZkdDVh5nMWNxaTE4ZFUTJxYHfrpYjk...
        /// [Input's first 14 characters ascii codes] 88, 80, 106, 43, 105, 97, 98, 54, 116, 89, 103,
        /// 97, 71, 121.
        /// [4th alphabet's(i) Ascii code] 105
        /// [Resulting public key]XPj+iab6tYgaGyx78iEb2YjQLEQ3NU1KVUcPZkdDVh5nMWNxaTE4ZFUTJxYHfrpYjk
        /// JEz9iJTF+PcX8QItxzJ5TL3ksruHb+fb94FFJTshh9WbRZEo9Rl2wvX1fC2Ti8H3+rJtoeLeuKSNOCLYo4N
        /// kzmnoYfvhKAUsMHA5jTxCupvz8WZfSI517ae+O+i+u7dsPKG2k86+6sN2GMvdSgGuICXjqOkqNqSv+fr7J5NwIDAQAB
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
