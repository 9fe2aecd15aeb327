namespace Loop.Core.Shared.Models
{
    /// <summary>
    /// Result of an operation: a success flag plus an error message for callers to check.
    /// </summary>
    public interface IResult
    {
        bool IsSuccess { get; }
        string Error { get; }
    }
}
