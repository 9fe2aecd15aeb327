/*
 * Holds a temp staff member's availability and unavailability entries, each kept in a readable
 * "loop" list. The write-only "tempStaff" properties accept alternate JSON keys and copy a list
 * across only when the matching loop list is still empty. That makes the loop lists what callers
 * read and the only lists Json.NET writes back.
 */
using System.Collections.Generic;
using Loop.Core.Utilities;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopTempStaffAvailabilities
    {
        public LoopTempStaffAvailabilities()
        {
        }

        /// <summary>
        /// The loop lists are assigned first so that the alternate setters after them can see those
        /// lists. Example: with a null loop list and a null alternate list, the alternate setter is
        /// not adopted and leaves an empty list rather than null.
        /// </summary>
        public LoopTempStaffAvailabilities(
            IList<LoopTempStaffAvailability> loopTempStaffAvailabilityDetails = null,
            IList<LoopTempStaffUnavailability> loopTempStaffUnavailabilityDetails = null,
            IList<LoopTempStaffAvailability> tempStaffAvailabilityDetails = null,
            IList<LoopTempStaffUnavailability> tempStaffUnavailabilityDetails = null)
        {
            LoopTempStaffAvailabilityDetails = loopTempStaffAvailabilityDetails;
            LoopTempStaffUnavailabilityDetails = loopTempStaffUnavailabilityDetails;
            TempStaffAvailabilityDetails = tempStaffAvailabilityDetails;
            TempStaffUnavailabilityDetails = tempStaffUnavailabilityDetails;
        }

        [JsonProperty(PropertyName = "tempStaffAvailabilityDetails")]
        public IList<LoopTempStaffAvailability> TempStaffAvailabilityDetails {
            set 
            {
                // A non-empty incoming list replaces an empty loop list. Otherwise a null loop
                // list becomes a new empty list, and a loop list that already has entries is kept
                // untouched.
                if (!value.IsNullOrEmpty() && LoopTempStaffAvailabilityDetails.IsNullOrEmpty())
                    LoopTempStaffAvailabilityDetails = value;
                else if (LoopTempStaffAvailabilityDetails == null)
                    LoopTempStaffAvailabilityDetails = new List<LoopTempStaffAvailability>();
            }
        }

        [JsonProperty(PropertyName = "tempStaffUnavailabilityDetails")]
        public IList<LoopTempStaffUnavailability> TempStaffUnavailabilityDetails {
            set
            {
                // Applies the same rule as the availability setter, to unavailability entries.
                if (!value.IsNullOrEmpty() && LoopTempStaffUnavailabilityDetails.IsNullOrEmpty())
                    LoopTempStaffUnavailabilityDetails = value;
                else if (LoopTempStaffUnavailabilityDetails == null)
                    LoopTempStaffUnavailabilityDetails = new List<LoopTempStaffUnavailability>();
            }
        }

        [JsonProperty(PropertyName = "loopTempStaffAvailabilityDetails")]
        public IList<LoopTempStaffAvailability> LoopTempStaffAvailabilityDetails { get; set; }

        [JsonProperty(PropertyName = "loopTempStaffUnavailabilityDetails")]
        public IList<LoopTempStaffUnavailability> LoopTempStaffUnavailabilityDetails { get; set; }
    }
}
