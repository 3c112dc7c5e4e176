namespace GoogleMobileAds.Api
{

    /// <summary>
    /// AdPosition describes where a BannerView will be anchored within it's parent UIView or Canvas.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the BannerView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the BannerView at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the BannerView at the upper left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the BannerView at the upper right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the BannerView at the lower left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the BannerView at the lower right corner of the screen.
        /// </summary>
        BottomRight,
    }
}
