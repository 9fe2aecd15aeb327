/*
 * Suggested users plus whether more suggestions can be requested.
 */
using System.Collections.Generic;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class UsersSuggestionDto
    {
        public List<UserProfileSummary> Users { get; set; }
        public bool CanSuggestMore { get; set; }
    }
}
