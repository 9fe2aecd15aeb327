#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Data object for calendar annual leave report
    /// </summary>
    public partial class SolveZoAnnualLeaveCalendar
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeaveCalendar class.
        /// </summary>
        public SolveZoAnnualLeaveCalendar()
        {
            // Runs the same CustomInit hook as the other constructor, keeping both construction
            // paths consistent.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeaveCalendar class.
        /// </summary>
        /// <param name="annualLeaveWeek">Period of time for an annual leave
        /// entitlement</param>
        /// <param name="employeeAnnualLeave">Employee annual leave
        /// entitlements to display on an annual leave report</param>
        public SolveZoAnnualLeaveCalendar(AnnualLeaveWeek annualLeaveWeek = default(AnnualLeaveWeek), EmployeeAnnualLeave employeeAnnualLeave = default(EmployeeAnnualLeave))
        {
            // Both parts are optional; a calendar entry may carry the week, the employee
            // entitlement, either or neither, each left null when absent.
            AnnualLeaveWeek = annualLeaveWeek;
            EmployeeAnnualLeave = employeeAnnualLeave;
            // CustomInit is called after assignment so it can inspect or adjust the values just
            // set.
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets period of time for an annual leave entitlement
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "annualLeaveWeek")]
        public AnnualLeaveWeek AnnualLeaveWeek { get; set; }

        /// <summary>
        /// Gets or sets employee annual leave entitlements to display on an
        /// annual leave report
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "employeeAnnualLeave")]
        public EmployeeAnnualLeave EmployeeAnnualLeave { get; set; }
    }
}
#pragma warning restore 618,612
