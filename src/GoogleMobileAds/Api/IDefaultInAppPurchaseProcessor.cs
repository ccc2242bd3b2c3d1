namespace GoogleMobileAds.Api
{
    /// <summary>Default IAP handler.</summary>
    /// <remarks>Used when no ICustomInAppPurchaseProcessor is passed by the user
    /// and the ProductId() was declared successfully.</remarks>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>Processes the successful product purchasing.</summary>
        /// <remarks> Important for Android.</remarks>
        /// <param name="result">Result is the object with the receipt, and more.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>Determines whether this validation request is at the head of the
        /// queue.</summary>
        /// <remarks>should not raise this event if the queue is empty.</remarks>
        /// <param name="sku">Sku of the purchase you want to confirm is valid.</param>
        /// <returns><c>true</c> if this instance is valid purchase the specified sku; otherwise,
        /// <c>false</c>.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>Android Public Key for Encrypted Purchases.</summary>
        /// <returns>AndroidPublicKey</returns>
        string AndroidPublicKey { get; }
    }
}
