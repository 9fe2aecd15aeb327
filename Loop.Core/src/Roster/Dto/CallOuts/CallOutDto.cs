/*
 * Holds one call-out record for a person: start time, duration, comments, the type, posting and
 * org unit IDs, plus a lock version.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CallOuts
{
    public class CallOutDto
    {
        public int PersonID { get; set; }
        public DateTime Start { get; set; }
        public int Duration { get; set; }
        public string Comments { get; set; }
        public int CallOutTypeID { get; set; }
        public int PostingID { get; set; }
        public int OrgUnitID { get; set; }
        public short LockVersion { get; set; }
    }
}
