namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Both members are read-only or actions, and nothing here changes ProductId.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // Tells the Google Mobile Ads SDK to finish the in-App purchase.
        void FinishPurchase();

        // The product id used to identify a purchase.
        string ProductId { get; }
    }
}
