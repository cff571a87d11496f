#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Resolves in-app purchases initiated by an ad that was served by mediation.
    /// </summary>
    /// @deprecated This class is part of the old mediation framework, known as
    /// Optimization, which is scheduled to be removed in late 2015.
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a purchase initiated by an ad.  The purchase processor is
        /// responsible for interfacing with the billing system and notifying the
        /// Mobile Ads SDK for accounting purposes.
        /// </summary>
        /// <param name="purchase">The purchase to process.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
