/*
 * Represents an operation's outcome as a success flag and an optional error; the generic subclass
 * also carries data. Callers build instances through the static Ok and Fail factories, because the
 * generic constructor is protected.
 */
namespace Loop.Core.Shared.Models
{
    public class Result : IResult
    {
        public Result(bool isSuccess, string error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public bool IsSuccess { get; }
        public string Error { get; }

        public static IResult Ok()
        {
            return new Result(true, null);
        }

        public static IResult Fail(string error = null)
        {
            return new Result(false, error);
        }
    }

    public class Result<T> : Result, IResult<T>
    {
        protected Result(T data, bool success, string error) : base(success, error)
        {
            Data = data;
        }

        public T Data { get; }

        /// <summary>
        /// True only for a success whose Data is not null; for a non-nullable value type T, Data is
        /// never null, so this equals IsSuccess.
        /// </summary>
        public bool IsSuccessWithValueResult => IsSuccess && Data != null;

        public static new IResult<T> Ok(T data)
        {
            return new Result<T>(data, true, null);
        }

        public static new IResult<T> Fail(string error = null)
        {
            return new Result<T>(default(T), false, error);
        }
    }
}
