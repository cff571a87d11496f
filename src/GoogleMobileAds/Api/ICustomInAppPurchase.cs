#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase initiated by an ad served by mediation.
    ///
    /// Interacts with the billing system for a mediation in-app purchase, and
    /// reports back to the Google Mobile Ads SDK after resolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Identifies what the ad asked to buy. The outcome for this purchase goes back through
        /// RecordResolution.
        /// </summary>
        string ProductId
        {
            get;
        }

        /// <summary>
        /// Posts the resolution of this purchase to the Mobile Ads API.  Must be
        /// called exactly once per purchase.
        /// </summary>
        /// <param name="resolution">The resolution of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
