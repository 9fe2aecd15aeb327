using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 form of the support assignment. It differs from DutyActivitySupportAssignment by using
    /// the V1 nested types and by having no ResourcingOrgUnitId or ShiftId, so the two types are
    /// not interchangeable when deserializing.
    /// </summary>
    public class DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1" /> class.
        /// </summary>
        /// <param name="resourcingOrgUnit">
        ///     resourcingOrgUnit (optional)
        /// </param>
        /// <param name="shift">
        ///     shift (optional)
        /// </param>
        /// <param name="personName">
        ///     personName (optional)
        /// </param>
        /// <param name="start">
        ///     start (optional)
        /// </param>
        /// <param name="end">
        ///     end (optional)
        /// </param>
        /// <param name="mandatory">
        ///     mandatory (optional)
        /// </param>
        /// <param name="optional">
        ///     optional (optional)
        /// </param>
        /// <param name="supportGradeName">
        ///     supportGradeName (optional)
        /// </param>
        /// <param name="isSupervised">
        ///     isSupervised (optional)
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
        public DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1(
            ResourcingOrgUnitResourcingOrgUnitV1 resourcingOrgUnit = default, ShiftShiftV1 shift = default,
            string personName = default, string start = default, string end = default, string mandatory = default,
            string optional = default, string supportGradeName = default, bool? isSupervised = default,
            string personId = default, string emailAddress = default, string contactNumber = default,
            string externalIdentity = default)
        {
            // Takes ResourcingOrgUnitResourcingOrgUnitV1 and ShiftShiftV1 rather than the non-V1
            // types used by DutyActivitySupportAssignment.
            ResourcingOrgUnit = resourcingOrgUnit;
            Shift = shift;
            PersonName = personName;
            // Start and End stay as raw strings with no parsing or range check.
            Start = start;
            End = end;
            Mandatory = mandatory;
            Optional = optional;
            SupportGradeName = supportGradeName;
            // Null here means the value was not supplied, which is distinct from false.
            IsSupervised = isSupervised;
            PersonId = personId;
            EmailAddress = emailAddress;
            ContactNumber = contactNumber;
            ExternalIdentity = externalIdentity;
        }

        /// <summary>
        ///     Gets or Sets ResourcingOrgUnit
        /// </summary>
        [JsonProperty(PropertyName = "resourcingOrgUnit")]
        public ResourcingOrgUnitResourcingOrgUnitV1 ResourcingOrgUnit { get; set; }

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
        ///     Gets or Sets Start
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        /// <summary>
        ///     Gets or Sets End
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }

        /// <summary>
        ///     Gets or Sets Mandatory
        /// </summary>
        [JsonProperty(PropertyName = "mandatory")]
        public string Mandatory { get; set; }

        /// <summary>
        ///     Gets or Sets Optional
        /// </summary>
        [JsonProperty(PropertyName = "optional")]
        public string Optional { get; set; }

        /// <summary>
        ///     Gets or Sets SupportGradeName
        /// </summary>
        [JsonProperty(PropertyName = "supportGradeName")]
        public string SupportGradeName { get; set; }

        /// <summary>
        ///     Gets or Sets IsSupervised
        /// </summary>
        [JsonProperty(PropertyName = "isSupervised")]
        public bool? IsSupervised { get; set; }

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
