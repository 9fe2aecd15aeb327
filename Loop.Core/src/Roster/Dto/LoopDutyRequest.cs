/*
 * Carries one duty request as JSON through Newtonsoft.Json: the request reference and id, shift
 * and activity names, start and end times, state, priority flag, posting id and a colour suffix.
 * The parameterless constructor leaves every property at its default, so Json.NET can create the
 * object and fill it from the keys, while the second constructor builds one directly in code.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopDutyRequest {
        public LoopDutyRequest() {
        }
        /// <summary>
        /// Every parameter is optional and defaults to null or 0, so callers can name only the
        /// values they have. PostingId is not a parameter and stays 0 until it is set afterwards.
        /// </summary>
        public LoopDutyRequest(DutyRequest dutyRequest = null, int dutyRequestId = 0, string shiftName = null, string shiftShortName = null, string activityName = null, DateTime? start = null, DateTime? end = null, string shiftType = null, string state = null, bool? isPriority = null, short? shiftColourOverrideStylistSuffix = null) {
            DutyRequest = dutyRequest;
            DutyRequestId = dutyRequestId;
            ShiftName = shiftName;
            ShiftShortName = shiftShortName;
            ActivityName = activityName;
            Start = start;
            End = end;
            ShiftType = shiftType;
            State = state;
            IsPriority = isPriority;
            ShiftColourOverrideStylistSuffix = shiftColourOverrideStylistSuffix;
        }

        [JsonProperty(PropertyName = "dutyRequest")]
        public DutyRequest DutyRequest { get; set; }

        [JsonProperty(PropertyName = "dutyRequestId")]
        public int DutyRequestId { get; set; }

        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }

        [JsonProperty(PropertyName = "shiftType")]
        public string ShiftType { get; set; }

        [JsonProperty(PropertyName = "state")]
        public string State { get; set; }

        [JsonProperty(PropertyName = "isPriority")]
        public bool? IsPriority { get; set; }

        /// <summary>
        /// Plain int bound to a capitalised key, so a payload without it yields 0.
        /// </summary>
        [JsonProperty(PropertyName = "PostingId")]
        public int PostingId { get; set; }

        [JsonProperty(PropertyName = "ShiftColourOverrideStylistSuffix")]
        public short? ShiftColourOverrideStylistSuffix { get; set; }
    }
}
