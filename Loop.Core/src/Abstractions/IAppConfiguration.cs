using Loop.Core.Settings;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// The app settings, one object per configuration section.
    /// </summary>
    public interface IAppConfiguration
    {
        Api Api { get; }

        Settings.Authentication Authentication { get; }

        AppCenterSecrets AppCenterSecrets { get; }

        AlsatoApiKey AlsatoApiKey { get; }

        LocalDatabase LocalDatabase { get; }
    }
}
