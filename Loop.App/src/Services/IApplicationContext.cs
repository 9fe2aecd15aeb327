namespace Loop.App.Services
{
    /// <summary>
    /// The running app's version and platform.
    /// </summary>
    public interface IApplicationContext
    {
        string AppVersion { get; }

        string Platform { get; }
    }
}
