using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Duty settings as nullable flags. Null means the server did not send the value and should not
    /// be read as false.
    /// </summary>
    public class DutyConfigurations
    {
        /// <summary>
        /// Parameterless constructor for deserialization; omitted flags remain null.
        /// </summary>
        public DutyConfigurations()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyConfigurations" /> class.
        /// </summary>
        /// <param name="isSwappable">
        ///     isSwappable (optional)
        /// </param>
        /// <param name="isOnPublicHoliday">
        ///     isOnPublicHoliday (optional)
        /// </param>
        /// <param name="lockVersion">
        ///     lockVersion (optional)
        /// </param>
        /// <param name="hasActivityReference">
        ///     hasActivityReference (optional)
        /// </param>
        /// <param name="addTimesheetEnabled">
        ///     addTimesheetEnabled (optional)
        /// </param>
        /// <param name="isStandby">
        ///     isStandby (optional)
        /// </param>
        /// <param name="canBeRemoved">
        ///     canBeRemoved (optional)
        /// </param>
        /// <param name="timeClocksConfigured">
        ///     timeClocksConfigured (optional)
        /// </param>
        public DutyConfigurations(bool? isSwappable = default, bool? isOnPublicHoliday = default, int? lockVersion = default,
            bool? hasActivityReference = default, bool? addTimesheetEnabled = default, bool? isStandby = default,
            bool? canBeRemoved = default, bool? timeClocksConfigured = default)
        {
            // A JSON true or false maps directly to these flags; a string such as "true" relies on
            // Newtonsoft's conversion.
            IsSwappable = isSwappable;
            IsOnPublicHoliday = isOnPublicHoliday;
            // LockVersion is a nullable int, so a non-numeric value in the JSON makes
            // deserialization fail.
            LockVersion = lockVersion;
            HasActivityReference = hasActivityReference;
            AddTimesheetEnabled = addTimesheetEnabled;
            IsStandby = isStandby;
            CanBeRemoved = canBeRemoved;
            TimeClocksConfigured = timeClocksConfigured;
        }

        /// <summary>
        ///     Gets or Sets IsSwappable
        /// </summary>
        [JsonProperty(PropertyName = "isSwappable")]
        public bool? IsSwappable { get; set; }

        /// <summary>
        ///     Gets or Sets IsOnPublicHoliday
        /// </summary>
        [JsonProperty(PropertyName = "isOnPublicHoliday")]
        public bool? IsOnPublicHoliday { get; set; }

        /// <summary>
        ///     Gets or Sets LockVersion
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public int? LockVersion { get; set; }


        /// <summary>
        ///     Gets or Sets HasActivityReference
        /// </summary>
        [JsonProperty(PropertyName = "hasActivityReference")]
        public bool? HasActivityReference { get; set; }

        /// <summary>
        ///     Gets or Sets AddTimesheetEnabled
        /// </summary>
        [JsonProperty(PropertyName = "addTimesheetEnabled")]
        public bool? AddTimesheetEnabled { get; set; }

        /// <summary>
        ///     Gets or Sets IsStandby
        /// </summary>
        [JsonProperty(PropertyName = "isStandby")]
        public bool? IsStandby { get; set; }

        /// <summary>
        ///     Gets or Sets CanBeRemoved
        /// </summary>
        [JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved { get; set; }

        /// <summary>
        ///     Gets or Sets TimeClocksConfigured
        /// </summary>
        [JsonProperty(PropertyName = "timeClocksConfigured")]
        public bool? TimeClocksConfigured { get; set; }
    }
}
