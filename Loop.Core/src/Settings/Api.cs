/*
 * Holds one string setting per remote API, filled from the "Api" configuration section by
 * AppConfiguration.
 */
namespace Loop.Core.Settings
{
    public class Api
    {
        public string SocialApi { get; set; }

        public string PremiumApi { get; set; }

        public string RosterApi { get; set; }

        public string NotificationsApi { get; set; }

        public string MessagingApi { get; set; }
    }
}
