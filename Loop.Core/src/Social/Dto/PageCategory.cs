/*
 * Page categories start at 1, so default(PageCategory), which is 0, names no member.
 */
namespace Loop.Core.Social.Dto
{
    public enum PageCategory
    {
        Default = 1,
        SupportHub = 2,
        CareerZone = 3,
    }
}
