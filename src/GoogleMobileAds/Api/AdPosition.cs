namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position at which a banner ad should be placed in your app.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>Positions a banner ad at the top of the screen</summary>
        Top = 0,

        /// <summary>Positions a banner ad at the bottom of the screen</summary>
        Bottom = 1,

        /// <summary>Positions a banner ad at the TopLeft of the screen</summary>
        TopLeft = 2,

        /// <summary>Positions a banner ad at the TopRight of the screen</summary>
        TopRight = 3,

        /// <summary>Positions a banner ad at the BottomLeft of the screen</summary>
        BottomLeft = 4,

        /// <summary>Positions a banner ad at the BottomRight of the screen</summary>
        BottomRight = 5
    }
}
