using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Full detail of one duty: basics, references, activity, notes, pay flags, entries and
    /// location. Each section may be null.
    /// </summary>
    public class DutyDetailsInfoDutyDetailsInfoV1
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public DutyDetailsInfoDutyDetailsInfoV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyDetailsInfoDutyDetailsInfoV1" /> class.
        /// </summary>
        /// <param name="dutyBasics">
        ///     dutyBasics (optional)
        /// </param>
        /// <param name="references">
        ///     references (optional)
        /// </param>
        /// <param name="dutyActivity">
        ///     dutyActivity (optional)
        /// </param>
        /// <param name="dutyNotesInfo">
        ///     dutyNotesInfo (optional)
        /// </param>
        /// <param name="dutyPayFlagData">
        ///     dutyPayFlagData (optional)
        /// </param>
        /// <param name="dutyEntrys">
        ///     dutyEntrys (optional)
        /// </param>
        /// <param name="locationDetails">
        ///     locationDetails (optional)
        /// </param>
        public DutyDetailsInfoDutyDetailsInfoV1(DutyBasics dutyBasics = default, DutyReferencesDutyReferencesV1 references = default,
            SolveZoDutyActivitySolveZoDutyActivityV1 dutyActivity = default, DutyNotesInfoDutyNotesInfoV1 dutyNotesInfo = default,
            DutyPayFlagDataDutyPayFlagDataV1 dutyPayFlagData = default, DutyEntrysDutyEntrysV1 dutyEntrys = default,
            LocationDetails locationDetails = default)
        {
            // DutyBasics here is the non-Leaves type, so a payload shaped like DutyBasicsLeavesV1
            // would leave its V1 sections unfilled.
            DutyBasics = dutyBasics;
            References = references;
            // DutyActivity holds the SolveZoDutyActivitySolveZoDutyActivityV1 type under the JSON
            // key "dutyActivity".
            DutyActivity = dutyActivity;
            DutyNotesInfo = dutyNotesInfo;
            DutyPayFlagData = dutyPayFlagData;
            // DutyEntrys keeps the server's spelling in both the JSON name and the property name.
            DutyEntrys = dutyEntrys;
            LocationDetails = locationDetails;
        }

        /// <summary>
        ///     Gets or Sets DutyBasics
        /// </summary>
        [JsonProperty(PropertyName = "dutyBasics")]
        public DutyBasics DutyBasics { get; set; }

        /// <summary>
        ///     Gets or Sets References
        /// </summary>
        [JsonProperty(PropertyName = "references")]
        public DutyReferencesDutyReferencesV1 References { get; set; }

        /// <summary>
        ///     Gets or Sets DutyActivity
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivity")]
        public SolveZoDutyActivitySolveZoDutyActivityV1 DutyActivity { get; set; }

        /// <summary>
        ///     Gets or Sets DutyNotesInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyNotesInfo")]
        public DutyNotesInfoDutyNotesInfoV1 DutyNotesInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyPayFlagData
        /// </summary>
        [JsonProperty(PropertyName = "dutyPayFlagData")]
        public DutyPayFlagDataDutyPayFlagDataV1 DutyPayFlagData { get; set; }

        /// <summary>
        ///     Gets or Sets DutyEntrys
        /// </summary>
        [JsonProperty(PropertyName = "dutyEntrys")]
        public DutyEntrysDutyEntrysV1 DutyEntrys { get; set; }

        /// <summary>
        ///     Gets or Sets LocationDetails
        /// </summary>
        [JsonProperty(PropertyName = "locationDetails")]
        public LocationDetails LocationDetails { get; set; }
    }
}
