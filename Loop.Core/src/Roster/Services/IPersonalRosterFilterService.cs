/*
 * Gets, saves and clears personal roster filter settings synchronously, with no customer or token
 * on any call.
 */
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Services
{
    public interface IPersonalRosterFilterService
    {
        PersonalRosterFilter GetFilterSettings();

        void SaveFilterSettings(PersonalRosterFilter filterSettings);

        void ClearFilterSettings();
    }
}
