using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// DutyTimesheetLeavesV1 
    /// </summary>
    public class DutyTimesheetLeavesV1
    {
        /// <summary>
        /// Parameterless constructor for DutyTimesheetLeavesV1
        /// </summary>
        public DutyTimesheetLeavesV1()
        {
        }

        /// <summary>
        /// Constructor for DutyTimesheetLeavesV1
        /// </summary>
        /// <param name="payrollState">payrollState</param>
        public DutyTimesheetLeavesV1(string payrollState = default)
        {
            // Same shape and JSON name as DutyTimesheet but a separate type, so the two can change
            // independently without breaking each other's consumers.
            this.PayrollState = payrollState;
        }

        /// <summary>
        /// Json wrapper for PayrollState
        /// </summary>
        [JsonProperty(PropertyName = "payrollState")]
        public string PayrollState { get; set; }
    }
}
