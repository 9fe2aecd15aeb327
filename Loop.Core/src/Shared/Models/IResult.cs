/*
 * Declares a result with a success flag and error text, plus a typed variant adding Data and a
 * second success flag.
 */
namespace Loop.Core.Shared.Models
{
    public interface IResult
    {
        bool IsSuccess { get; }
        string Error { get; }
    }

    public interface IResult<out T> : IResult
    {
        T Data { get; }
        bool IsSuccessWithValueResult { get; }
    }
}
