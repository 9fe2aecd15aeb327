/*
 * Holds one secret string per platform, filled from the "AppCenterSecrets" configuration section.
 */
namespace Loop.Core.Settings
{
    public class AppCenterSecrets
    {        
        public string Android { get; set; }

        public string UWP { get; set; }

        public string iOS { get; set; }
    }
}
