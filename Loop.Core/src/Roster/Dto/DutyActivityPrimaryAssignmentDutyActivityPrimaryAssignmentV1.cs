using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Maps one primary assignment of a duty activity from the server's JSON. Every member is
    /// nullable, so a key missing from the payload leaves the property null rather than failing
    /// deserialization.
    /// </summary>
    public class DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1
    {
        /// <summary>
        /// Parameterless constructor for the JSON deserializer, which then fills the properties
        /// through their setters using the JsonProperty names.
        /// </summary>
        public DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1" /> class.
        /// </summary>
        /// <param name="shift">
        ///     shift (optional)
        /// </param>
        /// <param name="personName">
        ///     personName (optional)
        /// </param>
        /// <param name="requirement">
        ///     requirement (optional)
        /// </param>
        /// <param name="startTime">
        ///     startTime (optional)
        /// </param>
        /// <param name="endTime">
        ///     endTime (optional)
        /// </param>
        /// <param name="optional">
        ///     optional (optional)
        /// </param>
        /// <param name="personId">
        ///     personId (optional)
        /// </param>
        /// <param name="emailAddress">
        ///     emailAddress (optional)
        /// </param>
        /// <param name="contactNumber">
        ///     contactNumber (optional)
        /// </param>
        /// <param name="externalIdentity">
        ///     externalIdentity (optional)
        /// </param>
        public DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1(ShiftShiftV1 shift = default,
            string personName = default, string requirement = default,
            System.DateTime? startTime = default, System.DateTime? endTime = default, string optional = default,
            string personId = default, string emailAddress = default, string contactNumber = default,
            string externalIdentity = default)
        {
            // Plain assignment with no checks: a null or empty value from a caller is stored as
            // given, so consumers must handle null for each field.
            Shift = shift;
            PersonName = personName;
            Requirement = requirement;
            // StartTime and EndTime are nullable DateTime here, unlike the string Start and End of
            // the support assignment types, so the JSON must carry parseable dates or
            // deserialization of this record fails.
            StartTime = startTime;
            EndTime = endTime;
            // Optional is a string, not a bool, so it holds whatever text the server sends and is
            // not interpreted here.
            Optional = optional;
            PersonId = personId;
            EmailAddress = emailAddress;
            ContactNumber = contactNumber;
            ExternalIdentity = externalIdentity;
        }

        /// <summary>
        ///     Gets or Sets Shift
        /// </summary>
        [JsonProperty(PropertyName = "shift")]
        public ShiftShiftV1 Shift { get; set; }

        /// <summary>
        ///     Gets or Sets PersonName
        /// </summary>
        [JsonProperty(PropertyName = "personName")]
        public string PersonName { get; set; }

        /// <summary>
        ///     Gets or Sets Requirement
        /// </summary>
        [JsonProperty(PropertyName = "requirement")]
        public string Requirement { get; set; }

        /// <summary>
        ///     Gets or Sets StartTime
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public System.DateTime? StartTime { get; set; }

        /// <summary>
        ///     Gets or Sets EndTime
        /// </summary>
        [JsonProperty(PropertyName = "endTime")]
        public System.DateTime? EndTime { get; set; }

        /// <summary>
        ///     Gets or Sets Optional
        /// </summary>
        [JsonProperty(PropertyName = "optional")]
        public string Optional { get; set; }

        /// <summary>
        ///     Gets or Sets PersonId
        /// </summary>
        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }

        /// <summary>
        ///     Gets or Sets EmailAddress
        /// </summary>
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        ///     Gets or Sets ContactNumber
        /// </summary>
        [JsonProperty(PropertyName = "contactNumber")]
        public string ContactNumber { get; set; }

        /// <summary>
        ///     Gets or Sets ExternalIdentity
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }
    }
}
