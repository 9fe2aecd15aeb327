/*
 * One stored preference entry: a key and its preferences text for a user account.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.BankDuties
{
    public class UserPreferenceDto
    {
        public int ID { get; set; }
        public int UserAccountID { get; set; }
        public string Key { get; set; }
        public string Preferences { get; set; }
    }
}
