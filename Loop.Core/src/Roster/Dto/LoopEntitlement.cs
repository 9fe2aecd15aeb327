/*
 * Carries one entitlement period as JSON through Newtonsoft.Json: references to the entitlement
 * and posting, unit and post titles, the period's start and end, its basis, units and type name,
 * and the amounts taken, planned, requested and remaining. Every value is a reference or a
 * nullable type, so a key missing from the payload always stays null. The parameterless
 * constructor serves Json.NET, and the second constructor lets code fill every field at once.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopEntitlement {
        public LoopEntitlement() {
        }

        /// <summary>
        /// Each parameter is optional with a null default, and every property is assigned from its
        /// parameter, so an omitted argument leaves that property null exactly as a missing JSON
        /// key would.
        /// </summary>
        public LoopEntitlement(EntityReference entitlement = null, EntityReference posting = null, string unitLongName = null, string postTitle = null, DateTime? start = null, DateTime?end = null, string basis = null, string units = null, string entitlementTypeName = null, double? taken = null, double? planned = null, double? requested = null, double? remaining = null, double? defaultPersonNonEffectiveTime = null) {
            this.Entitlement = entitlement;
            this.Posting = posting;
            this.UnitLongName = unitLongName;
            this.PostTitle = postTitle;
            this.Start = start;
            this.End = end;
            this.Basis = basis;
            this.Units = units;
            this.EntitlementTypeName = entitlementTypeName;
            this.Taken = taken;
            this.Planned = planned;
            this.Requested = requested;
            this.Remaining = remaining;
            this.DefaultPersonNonEffectiveTime = defaultPersonNonEffectiveTime;
        }

        [JsonProperty(PropertyName = "entitlement")]
        public EntityReference Entitlement { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public EntityReference Posting { get; set; }

        [JsonProperty(PropertyName = "unitLongName")]
        public string UnitLongName { get; set; }

        [JsonProperty(PropertyName = "postTitle")]
        public string PostTitle { get; set; }

        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }

        /// <summary>
        /// Basis and Units are kept as plain strings, and no value is checked against a fixed set
        /// here.
        /// </summary>
        [JsonProperty(PropertyName = "basis")]
        public string Basis { get; set; }

        [JsonProperty(PropertyName = "units")]
        public string Units { get; set; }

        [JsonProperty(PropertyName = "entitlementTypeName")]
        public string EntitlementTypeName { get; set; }

        /// <summary>
        /// The four amounts are stored as sent, and none is computed from the others here, so
        /// Remaining is not checked against Taken, Planned or Requested. Null means the key was
        /// absent, which differs from an amount of 0.
        /// </summary>
        [JsonProperty(PropertyName = "taken")]
        public double? Taken { get; set; }

        [JsonProperty(PropertyName = "planned")]
        public double? Planned { get; set; }

        [JsonProperty(PropertyName = "requested")]
        public double? Requested { get; set; }

        [JsonProperty(PropertyName = "remaining")]
        public double? Remaining { get; set; }

        [JsonProperty(PropertyName = "defaultPersonNonEffectiveTime")]
        public double? DefaultPersonNonEffectiveTime { get; set; }
    }
}
