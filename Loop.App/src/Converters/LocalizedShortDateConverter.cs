namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a short date, such as 13/12/2024.
    /// </summary>
    public class LocalizedShortDateConverter : LocalizedDateConverter
    {
        public LocalizedShortDateConverter() : base("d")
        {
        }
    }
}
