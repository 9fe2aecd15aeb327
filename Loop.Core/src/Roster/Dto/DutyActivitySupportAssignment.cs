using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Maps one support assignment of a duty activity. It carries both the nested ResourcingOrgUnit
    /// and Shift objects and their separate integer ids, and nothing here keeps an id equal to the
    /// id inside the matching object.
    /// </summary>
    public class DutyActivitySupportAssignment
    {
        /// <summary>
        /// Parameterless constructor for the JSON deserializer; properties absent from the payload
        /// stay null.
        /// </summary>
        public DutyActivitySupportAssignment()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyActivitySupportAssignment" /> class.
        /// </summary>
        /// <param name="resourcingOrgUnit">
        ///     resourcingOrgUnit (optional)
        /// </param>
        /// <param name="resourcingOrgUnitId">
        ///     resourcingOrgUnitId (optional)
        /// </param>
        /// <param name="shift">
        ///     shift (optional)
        /// </param>
        /// <param name="shiftId">
        ///     shiftId (optional)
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
        public DutyActivitySupportAssignment(ResourcingOrgUnit resourcingOrgUnit = default,
            int? resourcingOrgUnitId = default,
            Shift shift = default, int? shiftId = default, string personName = default, string start = default,
            string end = default, string mandatory = default, string optional = default,
            string supportGradeName = default, bool? isSupervised = default, string personId = default,
            string emailAddress = default, string contactNumber = default, string externalIdentity = default)
        {
            // The nested object and its id are set independently, so either can be null while the
            // other is set.
            ResourcingOrgUnit = resourcingOrgUnit;
            // Nullable int: a JSON null or a missing key gives null, but a non-numeric value fails
            // deserialization.
            ResourcingOrgUnitId = resourcingOrgUnitId;
            Shift = shift;
            ShiftId = shiftId;
            PersonName = personName;
            // Start and End are kept as raw strings, so no date parsing or ordering check happens
            // here; callers must parse them and handle null or bad text.
            Start = start;
            End = end;
            // Mandatory and Optional are strings rather than flags, so their values pass through
            // uninterpreted.
            Mandatory = mandatory;
            Optional = optional;
            SupportGradeName = supportGradeName;
            // IsSupervised is a nullable bool, so null means the server did not say, which is
            // distinct from false.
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
        public ResourcingOrgUnit ResourcingOrgUnit { get; set; }

        /// <summary>
        ///     Gets or Sets ResourcingOrgUnitId
        /// </summary>
        [JsonProperty(PropertyName = "resourcingOrgUnitId")]
        public int? ResourcingOrgUnitId { get; set; }

        /// <summary>
        ///     Gets or Sets Shift
        /// </summary>
        [JsonProperty(PropertyName = "shift")]
        public Shift Shift { get; set; }

        /// <summary>
        ///     Gets or Sets ShiftId
        /// </summary>
        [JsonProperty(PropertyName = "shiftId")]
        public int? ShiftId { get; set; }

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
