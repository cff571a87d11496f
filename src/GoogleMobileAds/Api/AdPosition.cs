#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of an ad when added to a UIView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values follow declaration order, 0 to 6, so reordering them changes their numbers.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
