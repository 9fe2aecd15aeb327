/*
 * Models a user record for JSON exchange. It holds identity numbers, names, a validity window, a
 * lock version, feature access names, a private section, and several role and opt-in flags. All of
 * them are nullable, so absent keys read as null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class UserDetails
    {
        public UserDetails()
        {
        }

        /// <summary>
        /// Every argument is optional, so callers can name just the fields they know. The call new
        /// UserDetails() picks the parameterless overload instead.
        /// </summary>
        public UserDetails(int? id = default, int? personId = default, string externalIdentity = default, string firstName = default, string surname = default, DateTime? validFrom = default, DateTime? validTo = default, int? lockVersion = default, IList<string> featureAccesses = default, PrivateSection privateSection = default, bool? isAdmin = default, bool? isPremiumAdmin = default, bool? isPersonCloudStaffOptIn = default, bool? isCloudStaffEligible = default, bool? isOrganisationPageAdmin = default)
        {
            Id = id;
            PersonId = personId;
            ExternalIdentity = externalIdentity;
            FirstName = firstName;
            Surname = surname;
            ValidFrom = validFrom;
            ValidTo = validTo;
            LockVersion = lockVersion;
            FeatureAccesses = featureAccesses;
            PrivateSection = privateSection;
            IsAdmin = isAdmin;
            IsPremiumAdmin = isPremiumAdmin;
            IsPersonCloudStaffOptIn = isPersonCloudStaffOptIn;
            IsCloudStaffEligible = isCloudStaffEligible;
            IsOrganisationPageAdmin = isOrganisationPageAdmin;
        }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "personId")]
        public int? PersonId { get; set; }

        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        /// <summary>
        /// ValidFrom and ValidTo are independent nullable dates, and nothing here checks their
        /// order.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public DateTime? ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public DateTime? ValidTo { get; set; }

        /// <summary>
        /// Kept exactly as passed or read; nothing in this class increments or compares it.
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public int? LockVersion { get; set; }

        /// <summary>
        /// Feature accesses are plain strings, and a missing key leaves the list null rather than
        /// empty.
        /// </summary>
        [JsonProperty(PropertyName = "featureAccesses")]
        public IList<string> FeatureAccesses { get; set; }

        [JsonProperty(PropertyName = "privateSection")]
        public PrivateSection PrivateSection { get; set; }

        /// <summary>
        /// IsAdmin and IsPremiumAdmin have private setters, so outside code can set them only
        /// through the constructor. Newtonsoft still fills them from JSON because of the attribute.
        /// </summary>
        [JsonProperty(PropertyName = "isAdmin")]
        public bool? IsAdmin { get; private set; }

        [JsonProperty(PropertyName = "isPremiumAdmin")]
        public bool? IsPremiumAdmin { get; private set; }

        [JsonProperty(PropertyName = "isPersonCloudStaffOptIn")]
        public bool? IsPersonCloudStaffOptIn { get; set; }

        [JsonProperty(PropertyName = "isCloudStaffEligible")]
        public bool? IsCloudStaffEligible { get; set; }

        /// <summary>
        /// Unlike the other keys, this one starts with a capital letter, so it is written as
        /// "IsOrganisationPageAdmin". When reading, Newtonsoft falls back to a case-insensitive
        /// match.
        /// </summary>
        [JsonProperty(PropertyName = "IsOrganisationPageAdmin")]
        public bool? IsOrganisationPageAdmin { get; set; }
    }
}
