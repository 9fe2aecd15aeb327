/*
 * Translates between cloud staff service payloads and app models. It builds requests for opting
 * in, expressing interest, booking single and block duties, confirming timesheets and storing user
 * preferences, and it reads the responses. Some inputs are raw strings or a Microsoft.Rest
 * HttpOperationResponse<string>, so those mappers must read the response body themselves instead
 * of receiving typed DTOs.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CloudStaff;
using Microsoft.Rest;
using System.Collections.Generic;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Roster.Mappers
{
    public interface ICloudStaffMapper
    {
        OptInCommandDto MapOptInRequest(string personId);

        PagedResultUnfilledCloudDuty MapCloudStaffDuties(string response);

        OptOutCommandResponse MapOptOutRequest(HttpOperationResponse<string> response);

        ExpressInterestRequest MapExpressInterestCommand(string bankDutyMostSuitableCollaborativeBankPostingId);

        BookCloudStaffDutyRequest MapBookCloudStaffDutyRequest(BankDuty duty);

        BookBlockDutyRequest MapBookBlockDutyRequest(BankDuty duty);

        List<Duty> MapCloudStaffDutyAssignemnts(HttpOperationResponse<string> response);

        ConfirmTimesheetRequest MapTimesheetRequest(TimesheetRequest timesheetRequest);

        StoreUserPreferencesCommandDto MapUserPreferences(string key, List<Organisation> organisations);

        /// <summary>
        /// Takes the current organisations list along with the stored preferences and returns an
        /// organisation list.
        /// </summary>
        List<Organisation> MapUserPreferencesResponse(UserPreferencesDto userPreferencesResponse, List<Organisation> organisations);
    }
}
