namespace Loop.Core.Application.Models.Results
{
    using Loop.Core.Shared.Models;

    /// <summary>
    /// The outcome of a command, with the kind of error when it failed.
    /// </summary>
    public interface ICommandResult : IResult
    {
        /// <summary>
        /// Gets the kind of error; None for a success.
        /// </summary>
        ResultErrorType ErrorType { get; }
    }
}
