/*
 * Holds a query's data, the source it came from, its own error messages and an optional exception.
 * Success is not stored but worked out on each read: data that reports its own status decides it,
 * and otherwise any error or exception means failure. Errors merges this result's messages with
 * any the data carries, and every read of IsSuccess or ErrorMessage goes through that merge.
 */
namespace Loop.Core.RequestHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Query result that also records where its data came from.
    /// </summary>
    public class QueryResult<T>: ISolveZoResult
    {
        private readonly List<string> _errors;

        public QueryResult()
        {
            // DataSource starts as Unknown whenever the caller gives no source.
            DataSource = DataSource.Unknown;
            _errors = new List<string>();
        }
        
        public QueryResult(string errorMessage, Exception exception)
        {
            DataSource = DataSource.Unknown;
            _errors = new List<string>();
            AddErrorMessage(errorMessage);
            Exception = exception;
        }

        public QueryResult(T data, DataSource dataSource, string errorMessage, Exception exception)
        {
            Data = data;
            DataSource = dataSource;
            _errors = new List<string>();
            // A null message is skipped here, because AddErrorMessage would store it and turn
            // IsSuccess false.
            if (errorMessage != null)
            {
                AddErrorMessage(errorMessage);
            }
            Exception = exception;
        }

        public QueryResult(T data, DataSource dataSource, IEnumerable<string> errorMessages, Exception exception)
        {
            Data = data;
            DataSource = dataSource;
            _errors = new List<string>();
            AddErrorMessages(errorMessages);
            Exception = exception;
        }


        public T Data { get; set; }

        public DataSource DataSource { get; set; }

        public bool IsSuccess
        {
            get
            {
                // The data's own status wins even when errors or an exception were recorded on
                // this result.
                if (this.Data is ISolveZoStatusResult statusResult)
                {
                    return statusResult.IsSuccess;
                }

                // With no self-reporting data, success means no errors and no exception.
                return !Errors.Any() && Exception == null;
            }
        }

        public IEnumerable<string> Errors
        {
            get
            {
                IEnumerable<string>? retVal = _errors.AsEnumerable();
                
                if (Data is ISolveZoResult mepResult)
                {
                    // Errors from data that implements ISolveZoResult are appended after this
                    // result's own errors.
                    retVal = retVal?.Concat(mepResult.Errors);
                }

                // With own errors [a] and data errors [b], this yields a then b, so ErrorMessage
                // becomes "a\nb".
                return retVal;
            }
            
        }

        /// <summary>
        /// Joins all errors, including those from the data, with newlines; empty when there are
        /// none.
        /// </summary>
        public string ErrorMessage => String.Join("\n", Errors);

        public Exception Exception { get; set; }

        public void AddErrorMessage(string errorMessage)
        {
            // Null or blank messages are stored too, and each one counts as an error.
            _errors.Add(errorMessage);
        }

        public void AddErrorMessages(IEnumerable<string> errorMessages)
        {
            // AddRange throws on a null collection, so a null passed to the four-argument
            // constructor throws as well.
            _errors.AddRange(errorMessages);
        }
    }
}
