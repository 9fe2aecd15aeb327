namespace Loop.Framework.Core.AppModel
{
    /// <summary>
    /// The application's root page, which navigation reads and replaces.
    /// </summary>
    public interface IApplicationProvider<TPage>
    {
        TPage MainPage { get; set; }
    }
}
