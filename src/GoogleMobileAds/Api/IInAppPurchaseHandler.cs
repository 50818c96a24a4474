namespace GoogleMobileAds.Api
{
    using UnityEngine;
    using GoogleMobileAds.Common;

    public interface IInAppPurchaseHandler
    {
        // Called when finishing an in-App purchase.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Returns whether the purchase should be finished.
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Getter only: the implementer supplies the key, and nothing here sets it.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
