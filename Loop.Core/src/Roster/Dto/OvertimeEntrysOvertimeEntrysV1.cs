using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same "overtimeEntry" key as OvertimeEntrys, but each element is an
    /// OvertimeEntryOvertimeEntryV1.
    /// </summary>
    public class OvertimeEntrysOvertimeEntrysV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntrysOvertimeEntrysV1" /> class.
        /// </summary>
        public OvertimeEntrysOvertimeEntrysV1() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntrysOvertimeEntrysV1" /> class.
        /// </summary>
        /// <param name="overtimeEntry">overtimeEntry.</param>
        public OvertimeEntrysOvertimeEntrysV1(IList<OvertimeEntryOvertimeEntryV1> overtimeEntry = default(IList<OvertimeEntryOvertimeEntryV1>))
        {
            // The list is stored as passed, so later changes by the caller show up here. Null when
            // omitted.
            this.OvertimeEntry = overtimeEntry;
        }

        /// <summary>
        /// Gets or Sets OvertimeEntry
        /// </summary>
        [JsonProperty(PropertyName = "overtimeEntry")]
        public IList<OvertimeEntryOvertimeEntryV1> OvertimeEntry { get; set; }
    }
}
