using System.Linq;
using Loop.Core.Abstractions;

namespace Loop.Core.Services
{
    /// <summary>
    /// Joins the values that hold text; empty and blank values are left out.
    /// </summary>
    public class TextFormatter : ITextFormatter
    {
        public string FormatIntoSeparatedString(string separator, params string[] values)
        {
            return string.Join(separator, (values ?? new string[0]).Where(value => !string.IsNullOrWhiteSpace(value)));
        }
    }
}
