namespace Loop.App.Converters
{
    /// <summary>
    /// False for null, true for any value, so a view shows only while its value exists.
    /// </summary>
    public class NullToInverseBoolConverter : ObjectToBoolConverter
    {
    }
}
