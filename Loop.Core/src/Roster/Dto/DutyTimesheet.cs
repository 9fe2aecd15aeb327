using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// DutyTimesheet 
    /// </summary>
    public class DutyTimesheet
    {
        /// <summary>
        /// Parameterless constructor for DutyTimesheet
        /// </summary>
        public DutyTimesheet()
        {
        }

        /// <summary>
        /// Constructor for DutyTimesheet
        /// </summary>
        /// <param name="payrollState">payrollState</param>
        public DutyTimesheet(string payrollState = default)
        {
            // PayrollState is kept as a plain string, so any value the service sends is accepted
            // unchanged; null is the default when the argument is omitted.
            this.PayrollState = payrollState;
        }

        /// <summary>
        /// Json wrapper for PayrollState
        /// </summary>
        [JsonProperty(PropertyName = "payrollState")]
        public string PayrollState { get; set; }
    }
}
