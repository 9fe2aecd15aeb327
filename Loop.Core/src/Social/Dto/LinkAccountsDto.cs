/*
 * A customer code plus an account username and password, carried as plain strings.
 */
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class LinkAccountsDto
    {
        public string CustomerCode { get; set; }

        public string AccountUsername { get; set; }

        public string AccountPassword { get; set; }
    }
}
