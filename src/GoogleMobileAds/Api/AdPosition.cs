namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition specifies the positioning of a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take 0 to 5 in order, and Top is the default.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
