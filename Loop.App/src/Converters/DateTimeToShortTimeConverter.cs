namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a 24-hour time, such as 14:05.
    /// </summary>
    public class DateTimeToShortTimeConverter : LocalizedDateConverter
    {
        public DateTimeToShortTimeConverter() : base("HH:mm")
        {
        }
    }
}
