namespace GoogleMobileAds.Api
{
    // Specifies the position of the banner on the screen.
    public enum AdPosition
    {
        // Banner positioned at the top of the screen.
        Top,

        // Banner positioned at the bottom of the screen.
        Bottom,
    }
}
