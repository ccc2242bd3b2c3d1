namespace GoogleMobileAds.Api
{
    /// <summary> Configurable interface for billing.</summary>
    /// <remarks>Shopkeeper passes an instance of this interface to the Plugin when the
    /// ICustomInAppPurchaseProcessor callback is raised. This instance can be used to
    /// describe the status of the purchase, and can send back a message as well.</remarks>
    public interface ICustomInAppPurchase
    {
        /// <summary>Product id of the purchasing.</summary>
        /// <returns>ProductId.</returns>
        string ProductId { get; }

        /// <summary>Records the resolution.</summary>
        /// <param name="resolution">Resolution can be for success or error.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
    /// <summary>Custom In App Purchase processor interface for In App Billing.</summary>
    /// <remarks>The plugin invokes the callback no matter which platform we're on.</remarks>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary> Processes the custom in app purchase.</summary>
        /// <remarks>The plugin invokes the callback no matter which platform we're on.</remarks>
        /// <param name="purchase">ICustomInAppPurchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
