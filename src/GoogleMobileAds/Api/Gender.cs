namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents an unknown gender, the default value.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Represents a male.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a female.
        /// </summary>
        Female,
    }
}
