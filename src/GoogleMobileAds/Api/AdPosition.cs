namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values representing position to place a view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values; keep them unchanged when adding positions.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
