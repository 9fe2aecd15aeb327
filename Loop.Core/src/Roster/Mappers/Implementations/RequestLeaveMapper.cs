/*
 * Builds the commands for requesting annual, study or other leave, and lists leave reasons that
 * are still valid. Each leave mapper copies ids, start date, reason and note. It then fills in
 * either a full-day duration or a one-day partial period with hours and start and end times.
 * Finally it attaches the affected duties as an XML fragment from MapAffectedDutiesXml.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Leave;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class RequestLeaveMapper : IRequestLeaveMapper
    {
        public IEnumerable<LeaveReasonModel> MapLeaveReasons(IList<LoopNonEffectiveReason> reasons)
        {
            // A null list returns null, not an empty sequence. The query is deferred, so
            // DateTime.Now is read only when the result is enumerated.
            return reasons?.Where(x => x.ValidTo >= System.DateTime.Now).Select(x => new LeaveReasonModel { Id = x.NonEffectiveReason?.Id, Name = x.Name });
        }

        public RequestAnnualLeaveCommandDto MapRequestForAnnualLeaveCommand(RequestLeaveInfo requestLeaveInfo)
        {
            // requestLeaveInfo must not be null, since it is dereferenced at once.
            var affectedDutiesXml = MapAffectedDutiesXml(requestLeaveInfo.AffectedDuties);
            
            // Annual leave uses PersonId as Id and sends the posting separately, while study and
            // other leave use PostingId as Id. Only this command sets IsSingleEmployment.
            var result = new RequestAnnualLeaveCommandDto { Id = requestLeaveInfo.PersonId, 
                PostingID = requestLeaveInfo.PostingId,
                FromProperty = requestLeaveInfo.StartDate,
                NonEffectiveReasonID = requestLeaveInfo.NonEffectiveReasonId,
                Comments = requestLeaveInfo.Note,
                IsSingleEmployment = false };
            
            if (requestLeaveInfo.IsFullDay)
            {
                // A null FullDayDuration becomes 0, and the partial-day time fields keep their
                // defaults.
                result.Duration = requestLeaveInfo.FullDayDuration.GetValueOrDefault();
            }
            else
            {
                // A partial day always counts as one day, with hours from PartialDayDuration (0 if
                // null). The colon in "hh\:mm" is escaped so it is written literally, giving
                // values such as 09:30.
                result.Duration = 1;
                result.Hours = requestLeaveInfo.PartialDayDuration.GetValueOrDefault();
                result.StartTime = requestLeaveInfo.StartTime.ToString("hh\\:mm");
                result.EndTime = requestLeaveInfo.EndTime.ToString("hh\\:mm");
            }

            result.ImpactedActivitiesXml = affectedDutiesXml;
            return result;
        }

        public RequestStudyLeaveCommandDto MapRequestStudyLeaveCommand(RequestLeaveInfo requestLeaveInfo)
        {
            var affectedDutiesXml = MapAffectedDutiesXml(requestLeaveInfo.AffectedDuties);
            
            var result = new RequestStudyLeaveCommandDto { Id = requestLeaveInfo.PostingId,
                On = requestLeaveInfo.StartDate,
                NonEffectiveReasonId = requestLeaveInfo.NonEffectiveReasonId,
                Comments = requestLeaveInfo.Note,};
            
            if (requestLeaveInfo.IsFullDay)
            {
                // Same full-day and partial-day rules as the annual leave command.
                result.Duration = requestLeaveInfo.FullDayDuration.GetValueOrDefault();
            }
            else
            {
                result.Duration = 1;
                result.Hours = requestLeaveInfo.PartialDayDuration.GetValueOrDefault();
                result.StartTime = requestLeaveInfo.StartTime.ToString("hh\\:mm");
                result.EndTime = requestLeaveInfo.EndTime.ToString("hh\\:mm");
            }
            
            result.ImpactedActivitiesXml = affectedDutiesXml;
            return result;
        }
        
        public RequestOtherLeaveCommandDto MapRequestOtherLeaveCommand(RequestLeaveInfo requestLeaveInfo)
        {
            var affectedDutiesXml = MapAffectedDutiesXml(requestLeaveInfo.AffectedDuties);
            
            var result = new RequestOtherLeaveCommandDto { Id = requestLeaveInfo.PostingId,
                On = requestLeaveInfo.StartDate,
                NonEffectiveReasonID = requestLeaveInfo.NonEffectiveReasonId,
                Comments = requestLeaveInfo.Note,};
            
            if (requestLeaveInfo.IsFullDay)
            {
                result.Duration = requestLeaveInfo.FullDayDuration.GetValueOrDefault();
            }
            else
            {
                result.Duration = 1;
                result.Hours = requestLeaveInfo.PartialDayDuration.GetValueOrDefault();
                result.StartTime = requestLeaveInfo.StartTime.ToString("hh\\:mm");
                result.EndTime = requestLeaveInfo.EndTime.ToString("hh\\:mm");
            }
            
            result.ImpactedActivitiesXml = affectedDutiesXml;
            return result;
        }

        public string MapAffectedDutiesXml(IEnumerable<DutyModel> affectedDuties)
        {
            // The input is listed once so it is not enumerated twice. Null or empty input returns
            // null, which leaves ImpactedActivitiesXml null.
            var affectedDutyModels = affectedDuties != null ? affectedDuties.ToList() : null;
            if (affectedDuties == null || !affectedDutyModels.Any())
            {
                return null;
            }
            
            // Two duties give the wrapper elements plus two ImpactedActivity elements, each with a
            // HoursAssignment child carrying the duty Id.
            var strBuilder = new StringBuilder();
            strBuilder.Append("<ImpactedActivities>");
            strBuilder.Append("<ImpactedActivitys>");

            // Attributes use single quotes, and SecurityElement.Escape turns apostrophes into
            // &apos;. A null instruction gives an empty attribute.
            foreach (var duty in affectedDutyModels)
            {
                // The instruction is XML-escaped before it is placed into its attribute.
                strBuilder.Append($"<ImpactedActivity RecommendedAction='{System.Security.SecurityElement.Escape(duty.Instruction)}'><HoursAssignment ID='{duty.Id}'/></ImpactedActivity>");
            }

            strBuilder.Append("</ImpactedActivitys>");
            strBuilder.Append("</ImpactedActivities>");
            
            return strBuilder.ToString();
        }
    }
}
