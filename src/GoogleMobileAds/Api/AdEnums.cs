namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a custom ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Represents a position at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Represents a position at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Represents the position at the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Represents the position at the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Represents the position at the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Represents the position at the bottom-right corner of the
        /// screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Represents the position in the center of the screen.
        /// </summary>
        Center,
    }

    /// <summary>
    /// Specifies gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Specified unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifies male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Specifies female gender.
        /// </summary>
        Female,
    }

    /// <summary>
    /// Represents the type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so its value is 0, which is also the default of any unset
        /// NativeAdType. Adding a member before it would change that value.
        /// </summary>
        CustomTemplate,
    }
}
