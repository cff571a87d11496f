#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The resolution of a purchase that is initiated by mediation.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// There was an error completing the purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase was completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product is invalid or does not exist.
        /// </summary>
        InvalidProduct,
    }
}
