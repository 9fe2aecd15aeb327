/*
 * Converts between cloud staff API payloads and app models without holding any state. Outgoing
 * requests are built from person ids, bank duties and timesheet input, and user preferences are
 * serialized to XML text. Incoming raw JSON bodies are deserialized with Newtonsoft.Json, and a
 * blank or missing body yields an empty object or list instead of null. Stored preferences are
 * read back and used to filter the caller's organisation list.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Utilities;
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class CloudStaffMapper : ICloudStaffMapper
    {
        public OptInCommandDto MapOptInRequest(string personId) =>
            new OptInCommandDto
            {
                Id = personId
            };

        /// <summary>
        /// Only each organisation's Code is kept. The preferences object is converted with
        /// ConvertToXml and stored as a string under the given key. Organisations must not be null,
        /// because Select is called on it directly.
        /// </summary>
        public StoreUserPreferencesCommandDto MapUserPreferences(string key, List<Organisation> organisations)
        {
            var cloudStaffCustomerPreferences = new CloudStaffCustomerPreferences
            {
                UserAccountPreferedCustomers = organisations.Select(organisation => new UserAccountPreferedCustomer
                {
                    Code = organisation.Code
                }).ToArray()
            };

            return new StoreUserPreferencesCommandDto
            {
                Key = key,
                Preferences = cloudStaffCustomerPreferences.ConvertToXml().ToString()
            };
        }

        /// <summary>
        /// Both booking requests carry the duty's MostSuitableCollaborativeBankPostingId and
        /// nothing else.
        /// </summary>
        public BookCloudStaffDutyRequest MapBookCloudStaffDutyRequest(BankDuty duty) =>
            new BookCloudStaffDutyRequest
            {
                CloudPostingId = duty.MostSuitableCollaborativeBankPostingId
            };

        public BookBlockDutyRequest MapBookBlockDutyRequest(BankDuty duty) =>
            new BookBlockDutyRequest
            {
                CloudPostingId = duty.MostSuitableCollaborativeBankPostingId
            };

        /// <summary>
        /// A null or whitespace response gives an empty paged result rather than null.
        /// </summary>
        public PagedResultUnfilledCloudDuty MapCloudStaffDuties(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
            {
                return new PagedResultUnfilledCloudDuty();
            }

            return JsonConvert.DeserializeObject<PagedResultUnfilledCloudDuty>(response);
        }

        public List<Organisation> MapUserPreferencesResponse(UserPreferencesDto userPreferencesResponse, List<Organisation> organisations)
        {
            // Get user preferences from api response
            var userPreferences = (userPreferencesResponse?.value?.SingleOrDefault()?.Preferences).ConvertToObject<CloudStaffCustomerPreferences>();

            if (userPreferences != null)
            {
                // Null preferences return null, while preferences without a customer array return
                // an empty list, so the two cases stay distinct. Matching keeps the organisations'
                // own order: organisations A, B, C with preferred codes C and A give A, C.
                return userPreferences?.UserAccountPreferedCustomers != null ?
                    organisations.Where(org => userPreferences.UserAccountPreferedCustomers.Any(pc => pc.Code == org.Code)).ToList() :
                    new List<Organisation>();
            }

            return null;
        }

        public List<Dto.CloudStaffModels.Duty> MapCloudStaffDutyAssignemnts(HttpOperationResponse<string> response)
        {
            // A null response or a null body gives an empty list instead of null.
            if (response?.Body != null)
            {
                return JsonConvert.DeserializeObject<List<Dto.CloudStaffModels.Duty>>(response?.Body);
            }

            return new List<Dto.CloudStaffModels.Duty>();
        }

        public ConfirmTimesheetRequest MapTimesheetRequest(TimesheetRequest timesheetRequest)
        {
            var request = new ConfirmTimesheetRequest
            {
                CloudStaffPostingId = timesheetRequest.CloudStaffPostingId,
                ConfirmedStart = timesheetRequest.ConfirmedStart,
                ConfirmedEnd = timesheetRequest.ConfirmedEnd,
                RestTime = timesheetRequest.RestTime,
                Note = timesheetRequest.Note,
                IgnoreConfirmationState = timesheetRequest.IgnoreConfirmationState
            };

            return request;
        }

        public OptOutCommandResponse MapOptOutRequest(HttpOperationResponse<string> response)
        {
            if (response?.Body != null)
            {
                return JsonConvert.DeserializeObject<OptOutCommandResponse>(response?.Body);
            }

            return new OptOutCommandResponse();
        }

        public ExpressInterestRequest MapExpressInterestCommand(string bankDutyMostSuitableCollaborativeBankPostingId)=>
            new ExpressInterestRequest
            {
                CloudPostingId = bankDutyMostSuitableCollaborativeBankPostingId
            };
    }
}
