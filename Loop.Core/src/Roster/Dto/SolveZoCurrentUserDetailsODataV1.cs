using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Shape of the signed-in user's details as sent by the rostering web service; every member is
    /// optional and left null when its JSON key is absent.
    /// </summary>
    public class SolveZoCurrentUserDetailsODataV1
    {
        /// <summary>
        /// Parameterless constructor used by Newtonsoft.Json when it builds the object during
        /// deserialisation.
        /// </summary>
        public SolveZoCurrentUserDetailsODataV1()
        {
        }

        /// <summary>
        /// Every argument defaults to null, so callers name only the members they need and the rest
        /// stay unset, the same as an absent JSON key.
        /// </summary>
        public SolveZoCurrentUserDetailsODataV1(PrivateSectionV1 privateSection = null, string id = null, string personID = null, string externalIdentity = null, string firstName = null, string surname = null, string validFrom = null, string validTo = null, string lockVersion = null, IList<string> featureAccesses = null, bool? isAdmin = null, bool? isPremiumAdmin = null)
        {
            PrivateSection = privateSection;
            Id = id;
            PersonID = personID;
            ExternalIdentity = externalIdentity;
            FirstName = firstName;
            Surname = surname;
            ValidFrom = validFrom;
            ValidTo = validTo;
            // LockVersion is kept as the opaque string the service sent and should be passed back
            // unchanged.
            LockVersion = lockVersion;
            FeatureAccesses = featureAccesses;
            // IsAdmin and IsPremiumAdmin have private setters, so this constructor is the only way
            // for outside code to set them; Newtonsoft.Json still fills them from JSON because the
            // properties carry JsonProperty.
            IsAdmin = isAdmin;
            IsPremiumAdmin = isPremiumAdmin;
        }

        /// <summary>
        /// Gets or sets privateSection
        /// </summary>
        [JsonProperty(PropertyName = "privateSection")]
        public PrivateSectionV1 PrivateSection { get; set; }

        /// <summary>
        /// Gets or sets id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets personID
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public string PersonID { get; set; }

        /// <summary>
        /// Gets or sets externalIdentity
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

        /// <summary>
        /// Gets or sets firstName
        /// </summary>
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets surname
        /// </summary>
        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        /// <summary>
        /// Gets or sets validFrom
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        /// <summary>
        /// Gets or sets validTo
        /// </summary>
        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

        /// <summary>
        /// Gets or sets lockVersion
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public string LockVersion { get; set; }

        /// <summary>
        /// Gets or sets featureAccesses
        /// </summary>
        [JsonProperty(PropertyName = "featureAccesses")]
        public IList<string> FeatureAccesses { get; set; }

        /// <summary>
        /// Gets or sets isAdmin
        /// </summary>
        [JsonProperty(PropertyName = "isAdmin")]
        public bool? IsAdmin { get; private set; }

        /// <summary>
        /// Gets or sets isPremiumAdmin
        /// </summary>
        [JsonProperty(PropertyName = "isPremiumAdmin")]
        public bool? IsPremiumAdmin { get; private set; }
    }
}
