namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents presentation positions for AdView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Display an AdView at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Display an AdView at the bottom of the screen.
        /// </summary>
        Bottom = 1,
    }
}
