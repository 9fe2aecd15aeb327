namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a time, such as 14:05.
    /// </summary>
    public class LocalizedTimeConverter : LocalizedDateConverter
    {
        public LocalizedTimeConverter() : base("t")
        {
        }
    }
}
