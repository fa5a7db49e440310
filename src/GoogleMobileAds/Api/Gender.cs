namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender.
    /// </summary>
    public enum Gender {
        /// <summary>
        /// Unknown is 0 and is the value of an unset Gender.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
