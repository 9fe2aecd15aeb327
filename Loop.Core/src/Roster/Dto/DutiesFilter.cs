/*
 * Describes criteria for selecting duties and is serialized by Newtonsoft.Json into a JSON object
 * whose keys are fixed per property. It holds an optional date window, three string flags, a
 * start-time range and a list of shift types. For six dimensions (units, location types, sites,
 * grades, grade types and specialities) it holds a list of specific entity references beside a
 * text-match rule. The class only stores these values; it does not validate them or decide how the
 * criteria combine.
 */
using System;
using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DutiesFilter</summary>
    public class DutiesFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DutiesFilter"/> class.
        /// </summary>
        public DutiesFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DutiesFilter"/> class.
        /// </summary>
        public DutiesFilter(System.Nullable<System.DateTime> fromProperty = default(System.Nullable<System.DateTime>), System.Nullable<System.DateTime> to = default(System.Nullable<System.DateTime>), string interestExpressed = default(string), string withBlocks = default(string), string isPreferred = default(string), TimeRange startTime = default(TimeRange), System.Collections.Generic.IList<string> shiftTypes = default(System.Collections.Generic.IList<string>), System.Collections.Generic.IList<EntityReference> specificUnits = default(System.Collections.Generic.IList<EntityReference>), TextMatches unitsMatching = default(TextMatches), System.Collections.Generic.IList<EntityReference> specificLocationTypes = default(System.Collections.Generic.IList<EntityReference>), TextMatches locationTypesMatching = default(TextMatches), System.Collections.Generic.IList<EntityReference> specificSites = default(System.Collections.Generic.IList<EntityReference>), TextMatches sitesMatching = default(TextMatches), System.Collections.Generic.IList<EntityReference> specificGrades = default(System.Collections.Generic.IList<EntityReference>), TextMatches gradesMatching = default(TextMatches), System.Collections.Generic.IList<EntityReference> specificGradeTypes = default(System.Collections.Generic.IList<EntityReference>), TextMatches gradeTypesMatching = default(TextMatches), System.Collections.Generic.IList<EntityReference> specificSpecialities = default(System.Collections.Generic.IList<EntityReference>), TextMatches specialitiesMatching = default(TextMatches))
        {
            // The nineteen optional parameters are assigned in the same order as the properties
            // are declared. Because all of them have defaults, callers that pass arguments by
            // position depend on this order, and inserting a parameter mid-list could shift values
            // between parameters of the same type.
            FromProperty = fromProperty;
            To = to;
            InterestExpressed = interestExpressed;
            WithBlocks = withBlocks;
            IsPreferred = isPreferred;
            StartTime = startTime;
            ShiftTypes = shiftTypes;
            SpecificUnits = specificUnits;
            UnitsMatching = unitsMatching;
            SpecificLocationTypes = specificLocationTypes;
            LocationTypesMatching = locationTypesMatching;
            SpecificSites = specificSites;
            SitesMatching = sitesMatching;
            SpecificGrades = specificGrades;
            GradesMatching = gradesMatching;
            SpecificGradeTypes = specificGradeTypes;
            GradeTypesMatching = gradeTypesMatching;
            SpecificSpecialities = specificSpecialities;
            SpecialitiesMatching = specialitiesMatching;
        }

        /// <summary>
        /// The C# name differs from the JSON key "from". Renaming the property leaves the payload
        /// unchanged, but editing the key in the attribute changes what is sent and read.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "from")]
        public System.Nullable<System.DateTime> FromProperty { get; set; }

        /// <summary>
        /// Nullable like the start of the window, so either end may be left unset; nothing here
        /// checks that the start comes before the end.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "to")]
        public System.Nullable<System.DateTime> To { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, so the JSON carries whatever text is assigned; the
        /// same applies to withBlocks and isPreferred below.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "interestExpressed")]
        public string InterestExpressed { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "withBlocks")]
        public string WithBlocks { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isPreferred")]
        public string IsPreferred { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "startTime")]
        public TimeRange StartTime { get; set; }

        /// <summary>
        /// Shift types are plain strings with no entity reference, unlike the six dimensions that
        /// follow.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "shiftTypes")]
        public System.Collections.Generic.IList<string> ShiftTypes { get; set; }

        /// <summary>
        /// From here on, each dimension has two keys: a list of specific entity references and a
        /// separate text-match rule. They are independent properties, so either, both or neither
        /// may be set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "specificUnits")]
        public System.Collections.Generic.IList<EntityReference> SpecificUnits { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "unitsMatching")]
        public TextMatches UnitsMatching { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "specificLocationTypes")]
        public System.Collections.Generic.IList<EntityReference> SpecificLocationTypes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "locationTypesMatching")]
        public TextMatches LocationTypesMatching { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "specificSites")]
        public System.Collections.Generic.IList<EntityReference> SpecificSites { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "sitesMatching")]
        public TextMatches SitesMatching { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "specificGrades")]
        public System.Collections.Generic.IList<EntityReference> SpecificGrades { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "gradesMatching")]
        public TextMatches GradesMatching { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "specificGradeTypes")]
        public System.Collections.Generic.IList<EntityReference> SpecificGradeTypes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "gradeTypesMatching")]
        public TextMatches GradeTypesMatching { get; set; }

        /// <summary>
        /// The spelling "specialities" is used for both keys of this pair, and Newtonsoft.Json maps
        /// the JSON by this exact text, so a change in spelling breaks the mapping.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "specificSpecialities")]
        public System.Collections.Generic.IList<EntityReference> SpecificSpecialities { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "specialitiesMatching")]
        public TextMatches SpecialitiesMatching { get; set; }
    }
}
