namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a long date, such as 13 December 2024.
    /// </summary>
    public class LocalizedLongDateConverter : LocalizedDateConverter
    {
        public LocalizedLongDateConverter() : base("dd MMMM yyyy")
        {
        }
    }
}
