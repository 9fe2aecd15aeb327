/*
 * Holds a user's account and person ids, names, validity dates, lock version, feature access list,
 * private-section data and two cloud-staff flags, read from PascalCase JSON keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopUserDetails
    {
        /// <summary>
        /// The C# name Id maps to the JSON key "UserAccountId". Editing the attribute string
        /// changes what Json.NET reads and writes, while renaming the property does not.
        /// </summary>
        [JsonProperty(PropertyName = "UserAccountId")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "PersonId")]
        public int? PersonId { get; set; }

        [JsonProperty(PropertyName = "ExternalIdentity")]
        public string ExternalIdentity { get; set; }

        /// <summary>
        /// The JSON key is "Firstname" with a lowercase n, unlike the property name.
        /// </summary>
        [JsonProperty(PropertyName = "Firstname")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "Surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "ValidFrom")]
        public DateTime? ValidFrom { get; set; }

        [JsonProperty(PropertyName = "ValidTo")]
        public DateTime? ValidTo { get; set; }

        [JsonProperty(PropertyName = "LockVersion")]
        public int? LockVersion { get; set; }

        [JsonProperty(PropertyName = "FeatureAccesses")]
        public IList<string> FeatureAccesses { get; set; }

        /// <summary>
        /// Read from "PersonPrivateSectionData" and null when that key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "PersonPrivateSectionData")]
        public LoopPrivateSection PrivateSection { get; set; }

        [JsonProperty(PropertyName = "IsPersonCloudStaffOptIn")]
        public bool? IsPersonCloudStaffOptIn { get; set; }

        [JsonProperty(PropertyName = "IsCloudStaffEligible")]
        public bool? IsCloudStaffEligible { get; set; }
    }
}
