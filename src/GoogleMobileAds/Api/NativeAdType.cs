namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The ad size of a native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Describes a custom template ad.
        /// </summary>
        CustomTemplate
    }
}
