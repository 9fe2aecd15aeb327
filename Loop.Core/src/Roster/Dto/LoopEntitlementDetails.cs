/*
 * Carries the breakdown of an entitlement as JSON through Newtonsoft.Json: base, carry-forward,
 * in-lieu and continuous-service amounts, the total used with an out-of-thresholds flag, plus
 * lists of quarters and notes. InitialiseEntitlementDetailsDto turns it into an
 * EntitlementDetailsDto, replacing nulls with zero or false and handing the lists on as they are.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopEntitlementDetails {
        public LoopEntitlementDetails() {
        }

        public LoopEntitlementDetails(double? baseProperty = null, double? carryForward = null, double? inLieu = null, double? continuousService = null, double? totalEntitlementUsed = null, bool? totalOutsideThresholds = null, IList<LoopEntitlementQuarter> quarters = null, IList<Note> notes = null) {
            BaseProperty = baseProperty;
            CarryForward = carryForward;
            InLieu = inLieu;
            ContinuousService = continuousService;
            TotalEntitlementUsed = totalEntitlementUsed;
            TotalOutsideThresholds = totalOutsideThresholds;
            Quarters = quarters;
            Notes = notes;
        }

        /// <summary>
        /// Bound to the JSON key "base"; the C# name differs because base is a reserved word in the
        /// language.
        /// </summary>
        [JsonProperty(PropertyName = "base")]
        public double?BaseProperty { get; set; }

        [JsonProperty(PropertyName = "carryForward")]
        public double?CarryForward { get; set; }

        [JsonProperty(PropertyName = "inLieu")]
        public double?InLieu { get; set; }

        [JsonProperty(PropertyName = "continuousService")]
        public double?ContinuousService { get; set; }

        [JsonProperty(PropertyName = "totalEntitlementUsed")]
        public double?TotalEntitlementUsed { get; set; }

        [JsonProperty(PropertyName = "totalOutsideThresholds")]
        public bool? TotalOutsideThresholds { get; set; }

        [JsonProperty(PropertyName = "quarters")]
        public IList<LoopEntitlementQuarter> Quarters { get; set; }

        [JsonProperty(PropertyName = "notes")]
        public IList<Note> Notes { get; set; }

        /// <summary>
        /// Builds the target object by copying fields, renaming several along the way: BaseProperty
        /// becomes BaseCalculation, InLieu becomes Lieu, and TotalOutsideThresholds becomes
        /// IsTotalOutsideThresholds. GetValueOrDefault turns every null amount into 0 and a null
        /// flag into false, so with carryForward absent the result has CarryForward 0. The two
        /// lists are assigned by reference, so both objects share the same list instances, and a
        /// null list stays null.
        /// </summary>
        public EntitlementDetailsDto InitialiseEntitlementDetailsDto() {
            return new EntitlementDetailsDto {
                TotalEntitlementUsed = TotalEntitlementUsed.GetValueOrDefault(),
                IsTotalOutsideThresholds = TotalOutsideThresholds.GetValueOrDefault(),
                BaseCalculation = BaseProperty.GetValueOrDefault(),
                ContinuousService = ContinuousService.GetValueOrDefault(),
                CarryForward = CarryForward.GetValueOrDefault(),
                Lieu = InLieu.GetValueOrDefault(),
                Quarters = this.Quarters,
                Notes = this.Notes
            };
        }
    }
}
