/*
 * Formats any number of string values into one string delimited by the given separator.
 */
namespace Loop.Core.Abstractions
{
    public interface ITextFormatter
    {
        string FormatIntoSeparatedString(string separator, params string[] values);
    }
}
