using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One annual leave period inside a week result. Start and End are clipped to the selected
    /// range.
    /// </summary>
    public class AnnualLeaveWeekPeriod
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AnnualLeaveWeekPeriod class.
        /// </summary>
        public AnnualLeaveWeekPeriod()
        {}

        /// <summary>
        /// Initializes a new instance of the AnnualLeaveWeekPeriod class.
        /// </summary>
        /// <param name="personNonEffectivePeriod">The link to the
        /// PersonNonEffectivePeriod if the period is of type Annual
        /// Leave.</param>
        /// <param name="surname">The surname of the person.</param>
        /// <param name="forename">The forenames of the person.</param>
        /// <param name="start">The Non-Effective Period start date time which is
        /// usally the first duty date. But if the first duty starts before the
        /// selected start date, it is the selected start date.</param>
        /// <param name="end">The Non-Effective Period end date time which is
        /// usally the last duty date. But if the last duty ends after the
        /// selected end date, it is the selected end date.</param>
        /// <param name="status">Status (Actual, Tentative) of the Annual
        /// Leave.</param>
        /// <param name="isPartial">Is true if event (duty/patterns/activities)
        /// exists BEFORE the selected start date and/or AFTER selected end
        /// date, otherwise false. Which means, if it is true then there exists
        /// atleast one event that does not qualify for the selected
        /// week.</param>
        /// <param name="externalIdentity">Other system person Identifier.
        /// Specifically for mapping other system Identifiers back to Travel
        /// SYs Staff Ids </param>
        /// <param name="gradeShortName">The grade code the person had when the
        /// annual leave was requested. </param>

        public AnnualLeaveWeekPeriod(EntityReference personNonEffectivePeriod = default(EntityReference), string surname = default(string), string forename = default(string), System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string status = default(string), bool? isPartial = default(bool?), string externalIdentity = default(string), string gradeShortName = default(string))
        {
            // This link is present when the period is of type Annual Leave.
            PersonNonEffectivePeriod = personNonEffectivePeriod;
            Surname = surname;
            Forename = forename;
            // Start is clipped to the selection. For example, if duties begin on Sunday but the
            // selection starts on Monday, Start is Monday.
            Start = start;
            // End is clipped the same way. For example, if the last duty ends after the selected
            // end date, End is the selected end date.
            End = end;
            // Status holds values such as Actual or Tentative as a plain string, not an enum.
            Status = status;
            // IsPartial is true when at least one duty, pattern or activity falls outside the
            // selection. Null means the value was not sent.
            IsPartial = isPartial;
            // ExternalIdentity maps another system's ID to a staff ID and may be null.
            ExternalIdentity = externalIdentity;
            // GradeShortName is the grade at the time of the leave request, which may differ from
            // the person's current grade.
            GradeShortName = gradeShortName;
        }

        /// <summary>
        /// The link to the PersonNonEffectivePeriod if the period is of type
        /// Annual Leave.
        /// </summary>
        [JsonProperty(PropertyName = "personNonEffectivePeriod")]
        public EntityReference PersonNonEffectivePeriod { get; set; }

        /// <summary>
        /// The surname of the person.
        /// </summary>
        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        /// <summary>
        /// The forenames of the person.
        /// </summary>
        [JsonProperty(PropertyName = "forename")]
        public string Forename { get; set; }

        /// <summary>
        /// The Non-Effective Period start date time which is usally the first
        /// duty date. But if the first duty starts before the selected start
        /// date, it is the selected start date.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        /// <summary>
        /// The Non-Effective Period end date time which is usally the last
        /// duty date. But if the last duty ends after the selected end date,
        /// it is the selected end date.
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        /// <summary>
        /// Status (Actual, Tentative) of the Annual Leave.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Is true if event (duty/patterns/activities) exists BEFORE the
        /// selected start date and/or AFTER selected end date, otherwise
        /// false. Which means, if it is true then there exists atleast one
        /// event that does not qualify for the selected week.
        /// </summary>
        [JsonProperty(PropertyName = "isPartial")]
        public bool? IsPartial { get; set; }

        /// <summary>
        /// Other system person Identifier. Specifically for mapping other
        /// system Identifiers back to Travel SYs Staff Ids
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

        /// <summary>
        /// The grade code the person had when the annual leave was requested.
        /// </summary>
        [JsonProperty(PropertyName = "gradeShortName")]
        public string GradeShortName { get; set; }

    }
}
