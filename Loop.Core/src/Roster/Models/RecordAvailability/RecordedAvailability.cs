/*
 * Bundles a person's recorded availabilities and unavailabilities as two separate lists, either of
 * which may be null.
 */
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Core.Mvvm;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class RecordedAvailability : ObservableObject
    {
        public List<AvailabilityForPerson> AvailabilityForPerson { get; set; }

        public List<UnAvailabilityForPerson> UnAvailabilityForPerson { get; set; }

    }
}
