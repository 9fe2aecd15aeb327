namespace Loop.Core.Roster.Models.BankDuties.UnitPreferences
{
    public class UnitPreferenceFilterSettings
    {
    }
}
