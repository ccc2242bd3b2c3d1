namespace GoogleMobileAds.Api
{
    ///<Summary>Non-Configurable entity for billing.</Summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Product id of the purchase that this result describes.
        /// </summary>
        string ProductId { get; }
        
        /// <summary>Finishes the purchase.</summary>
        /// <remarks>Should be called after the purchase's been dealt with.</remarks>
        void FinishPurchase();
    }
}
