namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a position where a Banner view should be placed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner position: Top.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Banner position: Bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Banner position: Top left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Banner position: Top right.
        /// </summary>
        TopRight,

        /// <summary>
        /// Banner position: Bottom left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Banner position: Bottom right.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Banner position: Center.
        /// </summary>
        Center,
    }
}
