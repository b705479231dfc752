/*
 * Screen sizes run 1 to 5, NotSet is 6, and 0 has no name.
 */
namespace VeldeRo
{
    public enum eScreenSizes
    {
        ExtraSmall = 1,
        Small = 2,
        Medium = 3,
        Large = 4,
        ExtraLarge = 5,
        NotSet = 6
    }
}
