using System;
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// Expresses interest in a cloud staff duty on the worker's cloud posting.
    /// </summary>
    [DataContract]
    public class ExpressInterestRequest
    {
        [DataMember(Name = "cloudPostingId", EmitDefaultValue = false)]
        public string CloudPostingId { get; set; }
    }

    /// <summary>
    /// Confirms the worked times of a cloud staff duty. RestTime is in minutes.
    /// </summary>
    [DataContract]
    public class ConfirmTimesheetRequest
    {
        [DataMember(Name = "cloudStaffPostingId", EmitDefaultValue = false)]
        public string CloudStaffPostingId { get; set; }

        [DataMember(Name = "confirmedStart")]
        public DateTime ConfirmedStart { get; set; }

        [DataMember(Name = "confirmedEnd")]
        public DateTime ConfirmedEnd { get; set; }

        [DataMember(Name = "restTime")]
        public int RestTime { get; set; }

        [DataMember(Name = "note", EmitDefaultValue = false)]
        public string Note { get; set; }

        [DataMember(Name = "ignoreConfirmationState")]
        public bool IgnoreConfirmationState { get; set; }
    }
}
