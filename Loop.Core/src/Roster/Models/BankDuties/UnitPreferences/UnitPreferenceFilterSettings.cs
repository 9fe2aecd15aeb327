namespace Loop.Core.Roster.Models.BankDuties.UnitPreferences
{
    /// <summary>
    /// Which unit preferences the list of units shows. They are kept between sessions.
    /// </summary>
    public class UnitPreferenceFilterSettings
    {
        public bool WillWorkEnabled { get; set; }
        public bool WillNotWorkEnabled { get; set; }
        public bool NoPreferenceEnabled { get; set; }
    }
}
