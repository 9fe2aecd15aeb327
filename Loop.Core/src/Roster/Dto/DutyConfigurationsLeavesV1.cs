using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Leaves V1 settings. The field names match DutyConfigurations, but every value is a string,
    /// so "true", "false" or any other text passes through unchecked.
    /// </summary>
    public class DutyConfigurationsLeavesV1
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyConfigurationsLeavesV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyConfigurationsLeavesV1" /> class.
        /// </summary>
        /// <param name="isSwappable">
        ///     isSwappable (optional)
        /// </param>
        /// <param name="timeClocksConfigured">
        ///     timeClocksConfigured (optional)
        /// </param>
        /// <param name="canBeRemoved">
        ///     canBeRemoved (optional)
        /// </param>
        /// <param name="isStandby">
        ///     isStandby (optional)
        /// </param>
        /// <param name="addTimesheetEnabled">
        ///     addTimesheetEnabled (optional)
        /// </param>
        /// <param name="hasActivityReference">
        ///     hasActivityReference (optional)
        /// </param>
        /// <param name="lockVersion">
        ///     lockVersion (optional)
        /// </param>
        /// <param name="isOnPublicHoliday">
        ///     isOnPublicHoliday (optional)
        /// </param>
        /// <param name="isCreatedFromPersonalPattern">
        ///     isCreatedFromPersonalPattern (optional)
        /// </param>
        public DutyConfigurationsLeavesV1(string isSwappable = default, string timeClocksConfigured = default,
            string canBeRemoved = default,
            string isStandby = default, string addTimesheetEnabled = default, string hasActivityReference = default,
            string lockVersion = default, string isOnPublicHoliday = default, string isCreatedFromPersonalPattern = default)
        {
            // The constructor's parameter order differs from DutyConfigurations, so positional
            // calls copied from that type would set the wrong fields.
            IsSwappable = isSwappable;
            TimeClocksConfigured = timeClocksConfigured;
            CanBeRemoved = canBeRemoved;
            IsStandby = isStandby;
            AddTimesheetEnabled = addTimesheetEnabled;
            HasActivityReference = hasActivityReference;
            // LockVersion is a string here but an int? in DutyConfigurations, so converting
            // between the two needs parsing.
            LockVersion = lockVersion;
            IsOnPublicHoliday = isOnPublicHoliday;
            // IsCreatedFromPersonalPattern exists only in this variant.
            IsCreatedFromPersonalPattern = isCreatedFromPersonalPattern;
        }

        /// <summary>
        ///     Gets or Sets IsSwappable
        /// </summary>
        [JsonProperty(PropertyName = "isSwappable")]
        public string IsSwappable { get; set; }

        /// <summary>
        ///     Gets or Sets TimeClocksConfigured
        /// </summary>
        [JsonProperty(PropertyName = "timeClocksConfigured")]
        public string TimeClocksConfigured { get; set; }

        /// <summary>
        ///     Gets or Sets CanBeRemoved
        /// </summary>
        [JsonProperty(PropertyName = "canBeRemoved")]
        public string CanBeRemoved { get; set; }

        /// <summary>
        ///     Gets or Sets IsStandby
        /// </summary>
        [JsonProperty(PropertyName = "isStandby")]
        public string IsStandby { get; set; }

        /// <summary>
        ///     Gets or Sets AddTimesheetEnabled
        /// </summary>
        [JsonProperty(PropertyName = "addTimesheetEnabled")]
        public string AddTimesheetEnabled { get; set; }

        /// <summary>
        ///     Gets or Sets HasActivityReference
        /// </summary>
        [JsonProperty(PropertyName = "hasActivityReference")]
        public string HasActivityReference { get; set; }

        /// <summary>
        ///     Gets or Sets LockVersion
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public string LockVersion { get; set; }

        /// <summary>
        ///     Gets or Sets IsOnPublicHoliday
        /// </summary>
        [JsonProperty(PropertyName = "isOnPublicHoliday")]
        public string IsOnPublicHoliday { get; set; }

        /// <summary>
        ///     Gets or Sets IsCreatedFromPersonalPattern
        /// </summary>
        [JsonProperty(PropertyName = "isCreatedFromPersonalPattern")]
        public string IsCreatedFromPersonalPattern { get; set; }
    }
}
