using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Groups the extra entries on a duty: overtime, allowances, rest periods and call-out. Each
    /// may be null.
    /// </summary>
    public class DutyEntrysDutyEntrysV1
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public DutyEntrysDutyEntrysV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyEntrysDutyEntrysV1" /> class.
        /// </summary>
        /// <param name="overtimeEntrys">
        ///     overtimeEntrys (optional)
        /// </param>
        /// <param name="allowanceEntrys">
        ///     allowanceEntrys (optional)
        /// </param>
        /// <param name="restPeriods">
        ///     restPeriods (optional)
        /// </param>
        /// <param name="callOutEntry">
        ///     callOutEntry (optional)
        /// </param>
        public DutyEntrysDutyEntrysV1(OvertimeEntrysOvertimeEntrysV1 overtimeEntrys = default,
            AllowanceEntrysAllowanceEntrysV1 allowanceEntrys = default, TeamRestPeriodsRestPeriodsV1 restPeriods = default,
            CallOutEntryCallOutEntryV1 callOutEntry = default)
        {
            OvertimeEntrys = overtimeEntrys;
            AllowanceEntrys = allowanceEntrys;
            // RestPeriods uses the TeamRestPeriodsRestPeriodsV1 type, while the JSON key is plain
            // "restPeriods".
            RestPeriods = restPeriods;
            // CallOutEntry is a single object, not a list like the other entry groups.
            CallOutEntry = callOutEntry;
        }

        /// <summary>
        ///     Gets or Sets OvertimeEntrys
        /// </summary>
        [JsonProperty(PropertyName = "overtimeEntrys")]
        public OvertimeEntrysOvertimeEntrysV1 OvertimeEntrys { get; set; }

        /// <summary>
        ///     Gets or Sets AllowanceEntrys
        /// </summary>
        [JsonProperty(PropertyName = "allowanceEntrys")]
        public AllowanceEntrysAllowanceEntrysV1 AllowanceEntrys { get; set; }

        /// <summary>
        ///     Gets or Sets RestPeriods
        /// </summary>
        [JsonProperty(PropertyName = "restPeriods")]
        public TeamRestPeriodsRestPeriodsV1 RestPeriods { get; set; }

        /// <summary>
        ///     Gets or Sets CallOutEntry
        /// </summary>
        [JsonProperty(PropertyName = "callOutEntry")]
        public CallOutEntryCallOutEntryV1 CallOutEntry { get; set; }
    }
}
