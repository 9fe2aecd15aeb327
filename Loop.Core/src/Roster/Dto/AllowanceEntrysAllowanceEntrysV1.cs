using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Despite the V1 name, this class holds the non-V1 AllowanceEntry type, so its JSON matches
    /// AllowanceEntrys.
    /// </summary>
    public class AllowanceEntrysAllowanceEntrysV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AllowanceEntrysAllowanceEntrysV1
        /// class.
        /// </summary>
        public AllowanceEntrysAllowanceEntrysV1()
        {}

        /// <summary>
        /// Initializes a new instance of the AllowanceEntrysAllowanceEntrysV1
        /// class.
        /// </summary>
        /// <param name="allowanceEntry">Array of allowance entries.</param>

        public AllowanceEntrysAllowanceEntrysV1(IList<AllowanceEntry> allowanceEntry = default(IList<AllowanceEntry>))
        {
            // Stores the caller's list as is. It is null by default.
            AllowanceEntry = allowanceEntry;
        }

        /// <summary>
        /// Array of allowance entries.
        /// </summary>
        [JsonProperty(PropertyName = "allowanceEntry")]
        public IList<AllowanceEntry> AllowanceEntry { get; set; }

    }
}
