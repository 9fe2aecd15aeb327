namespace Loop.Core.Application.Models.Results
{
    /// <summary>
    /// The kind of error a failed result carries; presenters choose their error layout from it.
    /// </summary>
    public enum ResultErrorType
    {
        None,
        Unknown,
        Exception,
        Network,
        NotFound,
        AccessDenied,
    }
}
