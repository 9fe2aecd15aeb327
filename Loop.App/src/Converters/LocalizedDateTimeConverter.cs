namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date with its time, such as 13/12/2024 14:05.
    /// </summary>
    public class LocalizedDateTimeConverter : LocalizedDateConverter
    {
        public LocalizedDateTimeConverter() : base("g")
        {
        }
    }
}
