/*
 * Link colours with explicit values 0 to 4, so reordering the members keeps their numbers.
 */
namespace Loop.Core.Social.Dto
{
    public enum UsefulLinkColor
    {
        LightBlue = 0,
        Blue = 1,
        Yellow = 2,
        Green = 3,
        Red = 4
    }
}
