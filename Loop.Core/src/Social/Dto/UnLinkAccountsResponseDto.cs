/*
 * Result of an account unlink request, with the user's identification, a validity flag and two
 * separate error lists.
 */
using System.Collections.Generic;
using Loop.Core.RequestHandlers;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class UnLinkAccountsResponseDto : ISolveZoResult
    {
        public UserIdentification UserIdentification { get; set; }
        public IEnumerable<string> Errors { get; set; }
        public IEnumerable<string> ErrorMessages { get; set; }
        public bool IsValid { get; set; }
    }
}
