#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Handles in-app purchases initiated by an ad that was served by a default
    /// ad network.
    /// </summary>
    /// @deprecated This class is part of the old mediation framework, known as
    /// Optimization, which is scheduled to be removed in late 2015.
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a purchase once a purchase action succcessfully completes and
        /// the Google billing system responds.
        /// </summary>
        /// <param name="result">The result of the purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true if the in-app purchase is valid and ready to process if
        /// necessary.
        /// </summary>
        /// <param name="sku">SKU.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Google Play publilc key.  The in-app billing library connects to Google
        /// Play with existing credentials in the same way that Android apps do. So
        /// developers must provide an Android public key associated with an app on Google
        /// Play, enabling the receipt of payments to that associated account. The Android
        /// public key must be in the code along with the app.  See Google Play's
        /// developer guide for setting up in-app billing for further information.
        /// </summary>
        string AndroidPublicKey
        {
            // Getter only, so the key is fixed by the implementing class rather than assigned by
            // the SDK. It must belong to the same Google Play app that receives the payments.
            get;
        }
    }
}
