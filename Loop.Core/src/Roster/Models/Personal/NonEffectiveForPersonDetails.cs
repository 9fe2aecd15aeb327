/*
 * Holds the detail values of a non-effective entry for a person as plain properties, with none of
 * the change handling NonEffectiveForPerson has.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Duties;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Loop.Core.Roster.Models.Personal
{
    public class NonEffectiveForPersonDetails : INonEffectiveForPerson
    {
        /// <summary>
        /// This and WorkTime, IsPartialDay, NonEffectiveTimeSheets, NonEffectiveDayDescription and
        /// HasWorkTime have internal setters, so only code in this assembly can fill them; the
        /// other properties are public.
        /// </summary>
        public bool DetailsLoaded { get; internal set; }
        /// <summary>
        /// Both the string state and the enum state are kept; nothing here links one to the other.
        /// </summary>
        public string PayrollState { get; set; }
        public string WorkTime { get; internal set; }
        public NonEffectivePayrollState NonEffectivePayrollState { get; set; }
        public bool IsFullyUnfinalised { get; set; }
        public bool IsPartFinalised { get; set; }
        public bool IsFullyFinalised { get; set; }
        public bool IsPartFinalisedPartSubmitted { get; set; }
        public bool IsFullyFinalisedPartSubmitted { get; set; }
        public bool IsFullySubmitted { get; set; }
        public bool IsUnlocked { get; set; }
        public ObservableCollection<IconKey> DutyIcons { get; set; }
        public bool IsPartialDay { get; internal set; }
        public List<DutyNote> Notes { get; set; }
        /// <summary>
        /// Stored on its own rather than computed from Notes, so it must be set whenever Notes is.
        /// </summary>
        public bool HasNotes { get; set; }
        public NonEffectiveStatus NonEffectiveStatus { get; set; }
        public bool IsRequest { get; set; }
        /// <summary>
        /// Exposed as IEnumerable here, whereas NonEffectiveForPerson holds its timesheets in an
        /// ObservableCollection.
        /// </summary>
        public IEnumerable<NonEffectiveTimeSheetModel> NonEffectiveTimeSheets { get; internal set; }
        public string NonEffectiveDayDescription { get; internal set; }
        public bool HasWorkTime { get; internal set; }
    }
}
