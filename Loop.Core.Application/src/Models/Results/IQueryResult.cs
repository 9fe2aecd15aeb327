namespace Loop.Core.Application.Models.Results
{
    using Loop.Core.Shared.Models;

    /// <summary>
    /// The outcome of a query: its data, or the kind of error when it failed.
    /// </summary>
    public interface IQueryResult<out T> : IResult<T>
    {
        /// <summary>
        /// Gets the kind of error; None for a success.
        /// </summary>
        ResultErrorType ErrorType { get; }
    }
}
