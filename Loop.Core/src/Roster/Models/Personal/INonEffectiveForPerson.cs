/*
 * Settable state of a person's non-effective period: notes, status, request flag, payroll state,
 * finalisation and submission flags, and its duty icon keys.
 */
using System.Collections.ObjectModel;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{
    public interface INonEffectiveForPerson
    {
        bool HasNotes { get; set; }

        NonEffectiveStatus NonEffectiveStatus { get; set; }

        bool IsRequest { get; set; }

        NonEffectivePayrollState NonEffectivePayrollState { get; set; }

        /// <summary>
        /// These seven flags are separate booleans, and nothing here keeps them mutually exclusive.
        /// </summary>
        bool IsFullyUnfinalised { get; set; }

        bool IsPartFinalised { get; set; }

        bool IsFullyFinalised { get; set; }

        bool IsPartFinalisedPartSubmitted { get; set; }

        bool IsFullyFinalisedPartSubmitted { get; set; }

        bool IsFullySubmitted { get; set; }

        bool IsUnlocked { get; set; }

        ObservableCollection<IconKey> DutyIcons { get; set; }
    }
}
