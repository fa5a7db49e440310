/*
 * Screen anchor for an ad view, with each value numbered explicitly from 0 to 6.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
