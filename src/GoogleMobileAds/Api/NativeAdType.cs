namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A Native ad format that consists purely of assets loaded,
        /// formatted and displayed identically across all devices by Google.
        /// </summary>
        CustomTemplate
    }
}
