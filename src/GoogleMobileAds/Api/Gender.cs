namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Genders that can be specified for targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit values; keep them unchanged when adding genders.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
