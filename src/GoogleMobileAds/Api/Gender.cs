namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender allows publishers to specify a user’s gender for better ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user is male.
        /// </summary>
        Male,

        /// <summary>
        /// The user is female.
        /// </summary>
        Female,
    }
}
