namespace Loop.Core.Shared.Models
{
    /// <summary>
    /// Adds a payload to IResult; IsSuccessWithValueResult separates success that carries a value
    /// from plain success.
    /// </summary>
    public interface IResult<out T> : IResult
    {
        T Data { get; }
        bool IsSuccessWithValueResult { get; }
    }
}
