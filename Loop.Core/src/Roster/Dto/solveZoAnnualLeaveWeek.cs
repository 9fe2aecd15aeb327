#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Period of time for an annual leave entitlement
    /// </summary>
    public partial class SolveZoAnnualLeaveWeek
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeaveWeek class.
        /// </summary>
        public SolveZoAnnualLeaveWeek()
        {
            // With no arguments every field is null, which is also what the serializer produces
            // for fields absent from the JSON.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeaveWeek class.
        /// </summary>
        /// <param name="annualLeavePercentage">Annual leave percentage in
        /// decimal, e.g 5.6 is returned for 5.6%</param>
        /// <param name="percentageType">Type of leave
        /// entitlement percentage</param>
        public SolveZoAnnualLeaveWeek(System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), double? annualLeavePercentage = default(double?), string percentageType = default(string))
        {
            // Values are stored as given; there is no range check on the dates or the percentage.
            Start = start;
            End = end;
            // The percentage is the plain figure, not a fraction: 5.6 means 5.6%, so applying it
            // to 100 hours gives 100 * 5.6 / 100 = 5.6 hours, not 560.
            AnnualLeavePercentage = annualLeavePercentage;
            PercentageType = percentageType;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Start and End bound the entitlement period; both may be null, and their order is not
        /// checked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        /// <summary>
        /// Gets or sets annual leave percentage in decimal, e.g 5.6 is returned
        /// for 5.6%
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "annualLeavePercentage")]
        public double? AnnualLeavePercentage { get; set; }

        /// <summary>
        /// Gets or sets type of leave entitlement percentage
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "percentageType")]
        public string PercentageType { get; set; }
    }
}
#pragma warning restore 618,612
