namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Describes the types of native ads.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// Whether or not a custom template ad was requested.
        /// </summary>
        public bool CustomTemplateAd;

        /// <summary>
        /// Reserved for future use; ignored by default.
        /// </summary>
        public bool AppInstallAd;

        /// <summary>
        /// Reserved for future use; ignored by default.
        /// </summary>
        public bool ContentAd;
    }
}
