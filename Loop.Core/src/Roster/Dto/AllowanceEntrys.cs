using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for the "allowanceEntry" array of AllowanceEntry items.
    /// </summary>
    public class AllowanceEntrys
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AllowanceEntrys class.
        /// </summary>
        public AllowanceEntrys()
        {}

        /// <summary>
        /// Initializes a new instance of the AllowanceEntrys class.
        /// </summary>
        /// <param name="allowanceEntry">Array of allowance entries.</param>

        public AllowanceEntrys(IList<AllowanceEntry> allowanceEntry = default(IList<AllowanceEntry>))
        {
            // The list is stored by reference. It is null when no list is given.
            AllowanceEntry = allowanceEntry;
        }

        /// <summary>
        /// Array of allowance entries.
        /// </summary>
        [JsonProperty(PropertyName = "allowanceEntry")]
        public IList<AllowanceEntry> AllowanceEntry { get; set; }

    }
}
