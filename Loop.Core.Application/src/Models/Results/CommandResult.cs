namespace Loop.Core.Application.Models.Results
{
    using Loop.Core.Shared.Models;

    /// <summary>
    /// A command result model.
    /// </summary>
    public class CommandResult : Result, ICommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandResult"/> class.
        /// </summary>
        public CommandResult(bool isSuccess, string error)
            : base(isSuccess, error)
        {
        }

        /// <inheritdoc/>
        public ResultErrorType ErrorType { get; private set; }

        /// <summary>
        /// Creates a model indicating command success.
        /// </summary>
        /// <returns>A command result model.</returns>
        public static ICommandResult Ok()
        {
            // A success never carries an error message.
            return new CommandResult(true, default(string));
        }

        /// <summary>
        /// Creates a model indicating command failure.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns>A command result model.</returns>
        public static ICommandResult Fail(string error = default(string))
        {
            // Error may be null here, and ErrorType keeps the enum's default value.
            return new CommandResult(false, error);
        }

        /// <summary>
        /// Creates a model indicating command failure.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="errorType">The error type.</param>
        /// <returns>A command result model.</returns>
        public static ICommandResult Fail(string error, ResultErrorType errorType)
        {
            // ErrorType has a private setter, so this overload is the only way to give a failure a
            // category; the initializer assigns it after the base constructor has run.
            return new CommandResult(false, error)
                {
                    ErrorType = errorType,
                };
        }
    }
}
