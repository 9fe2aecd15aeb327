/*
 * Groups on-call duties into a list, with date text and a week number set after construction for
 * display.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CallOuts {
    public class GroupedOnCallDuty : List<OnCallDuty>, IEquatable<GroupedOnCallDuty> {
        /// <summary>
        /// A GUID is assigned once per group and cannot be changed. Equals compares only this
        /// value, so two groups holding the same duties are still unequal.
        /// </summary>
        public string InternalId { get; } = Guid.NewGuid().ToString();

        public GroupedOnCallDuty(IEnumerable<OnCallDuty> onCallDuties) : base(onCallDuties) {}

        public string Date { get; set; }
        public int Week { get; set; }

        public bool Equals(GroupedOnCallDuty other) => InternalId == other?.InternalId;
    }
}
