#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Use this to specify the user's gender so that Google can serve more
    /// appropriate ads in your app.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit values keep each member's number fixed even if the list is reordered.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
