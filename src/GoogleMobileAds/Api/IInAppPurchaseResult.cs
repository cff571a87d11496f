#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the results of an in-app purchase initiated by an ad served by a
    /// default ad network.
    /// </summary>
    /// @deprecated This class is part of the old mediation framework, known as
    /// Optimization, which is scheduled to be removed in late 2015.
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product ID identifying the in-app purchase.
        /// </summary>
        string ProductId
        {
            // Read-only. FinishPurchase applies to this product once its payment is confirmed.
            get;
        }

        /// <summary>
        /// Call to finish the purchase after determining that the payment was
        /// successfully made.
        /// </summary>
        void FinishPurchase();
    }
}
