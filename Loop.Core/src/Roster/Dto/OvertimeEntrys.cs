using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper whose JSON key "overtimeEntry" is singular even though it holds a list.
    /// </summary>
    public class OvertimeEntrys
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntrys" /> class.
        /// </summary>
        public OvertimeEntrys() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntrys" /> class.
        /// </summary>
        /// <param name="overtimeEntry">overtimeEntry.</param>
        public OvertimeEntrys(IList<OvertimeEntry> overtimeEntry = default(IList<OvertimeEntry>))
        {
            // The caller's list reference is stored, not copied. Null when omitted.
            this.OvertimeEntry = overtimeEntry;
        }

        /// <summary>
        /// Gets or Sets OvertimeEntry
        /// </summary>
        [JsonProperty(PropertyName = "overtimeEntry")]
        public IList<OvertimeEntry> OvertimeEntry { get; set; }
    }
}
