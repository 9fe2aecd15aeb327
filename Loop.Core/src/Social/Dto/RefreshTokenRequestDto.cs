namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Body of the social API's token refresh.
    /// </summary>
    public class RefreshTokenRequestDto
    {
        public string RefreshToken { get; set; }
    }
}
