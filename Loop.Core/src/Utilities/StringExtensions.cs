namespace Loop.Core.Utilities
{
    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Turns the escaped line breaks that server texts carry ("\n", "\r\n" written out) into
        /// real ones; null stays null.
        /// </summary>
        public static string ReplaceNewLines(this string text)
        {
            return text?.Replace("\\r\\n", "\n").Replace("\\n", "\n");
        }
    }
}
