/*
 * Has the same members as SearchPremiumAdminsDto: SearchUserDto matches, a CanSuggestMore flag and
 * Code and Response strings.
 */
using System.Collections.Generic;
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Search
{
    public class SimpleSearchResponseDto
    {
        public List<SearchUserDto> Users { get; set; }
        public bool CanSuggestMore { get; set; }
        public string Code { get; set; }
        public string Response { get; set; }
    }
}
