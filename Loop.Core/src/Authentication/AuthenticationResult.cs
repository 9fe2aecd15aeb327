namespace Loop.Core.Authentication
{
    /// <summary>
    /// Outcome of a sign-in or sign-up: the tokens, or the error.
    /// </summary>
    public class AuthenticationResult
    {
        public bool IsError { get; set; }

        public string Error { get; set; }

        public AuthDetails AuthDetails { get; set; }
    }
}
