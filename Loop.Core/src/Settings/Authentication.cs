/*
 * Holds the string settings bound from the "Authentication" configuration section by
 * AppConfiguration; keys that are not set stay null.
 */
namespace Loop.Core.Settings
{
    public class Authentication
    {   
        public string Domain { get; set; }
         
        public string ClientId { get; set; }

        public string Audience { get; set; }

        public string Scope { get; set; }

        public string GdprUrl { get; set; }
    }
}
