namespace GoogleMobileAds.Api
{
    /// Specifies the user's gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value of this enum.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
