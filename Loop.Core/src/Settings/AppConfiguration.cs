/*
 * Builds the app's typed settings from an IConfiguration. The constructor first creates five empty
 * settings objects, then binds each one to the configuration section of the same name, so a key
 * missing from configuration leaves the matching string null. Api and LocalDatabase are get-only,
 * while the other three objects can be replaced after construction.
 */
using Loop.Core.Abstractions;
using Microsoft.Extensions.Configuration;

namespace Loop.Core.Settings
{
    public class AppConfiguration : IAppConfiguration
    {
        public AppConfiguration(IConfiguration configuration)
        {
            this.Api = new Api();
            this.Authentication = new Authentication();
            this.AppCenterSecrets = new AppCenterSecrets();
            this.AlsatoApiKey = new AlsatoApiKey();
            this.LocalDatabase = new LocalDatabase();

            // Bind copies matching keys into the instance it is given, so each object must already
            // exist, which is why all five are created before any binding.
            configuration.Bind("Api", this.Api);
            configuration.Bind("Authentication", this.Authentication);
            configuration.Bind("AppCenterSecrets", this.AppCenterSecrets);
            configuration.Bind("AlsatoApiKey", this.AlsatoApiKey);
            configuration.Bind("LocalDatabase", this.LocalDatabase);
        }
        
        public Api Api { get; }
        public Authentication Authentication { get; set; }
        public AppCenterSecrets AppCenterSecrets { get; set; }
        public AlsatoApiKey AlsatoApiKey { get; set; }
        public LocalDatabase LocalDatabase { get; }
    }
}
