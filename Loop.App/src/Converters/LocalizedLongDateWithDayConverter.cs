namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a long date with its day, such as Friday, 13 December 2024.
    /// </summary>
    public class LocalizedLongDateWithDayConverter : LocalizedDateConverter
    {
        public LocalizedLongDateWithDayConverter() : base("dddd, dd MMMM yyyy")
        {
        }
    }
}
