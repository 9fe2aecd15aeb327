/*
 * The result of linking accounts: the resulting user identification, a validity flag, and two
 * separate error lists, Errors and ErrorMessages.
 */
using System.Collections.Generic;
using Loop.Core.RequestHandlers;
using Loop.Core.Utility;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class LinkAccountsResponseDto : ISolveZoResult
    {
        public UserIdentification UserIdentification { get; set; }

        public IEnumerable<string> Errors { get; set; }

        public IEnumerable<string> ErrorMessages { get; set; }

        public bool IsValid { get; set; }
    }
}
