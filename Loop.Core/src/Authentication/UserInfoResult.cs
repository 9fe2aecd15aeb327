using System.Collections.Generic;

namespace Loop.Core.Authentication
{
    /// <summary>
    /// The signed-in user's details from the sign-in server. Organizations holds the codes of the
    /// user's organisations, or null when the server sent none.
    /// </summary>
    public class UserInfoResult
    {
        public bool IsError { get; set; }

        public string Error { get; set; }

        public IEnumerable<string> Organizations { get; set; }
    }
}
