/*
 * One labelled line of profile information, with display text and an info type to tell kinds
 * apart.
 */
using Loop.Core.Social.Dto.Enum;

namespace Loop.Core.Social.Dto
{
    public class ProfileInfoDetail
    {
        public string Label { get; set; }
        public string DisplayText { get; set; }
        public ProfileInfoType Type { get; set; }
    }
}
