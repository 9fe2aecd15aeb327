namespace Loop.App.Converters
{
    /// <summary>
    /// True for an amount other than zero.
    /// </summary>
    public class DecimalToBooleanConverter : DoubleToBooleanConverter
    {
    }
}
