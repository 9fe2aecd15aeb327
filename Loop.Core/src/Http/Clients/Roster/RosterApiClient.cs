/*
 * Sends rostering requests through the inherited GetAsync and PostAsync helpers and shapes their
 * replies for callers. The older endpoints return RosterApiBaseResponse or
 * RosterApiCommandResultResponse, and each command reply passes through GetCommandResult. The
 * EmployeeAccessProxy endpoints wrap their data in EmployeeAccessResponse. For the read calls that
 * data is a JSON string, which Newtonsoft.Json deserializes a second time into the model type.
 * Proxy commands carry their values in the query string and post a new, empty DTO as the body. The
 * methods shown keep no state between calls, so each call is one independent request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.CallOuts;
using Newtonsoft.Json;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        public const string ApiSuffix = "rosteringapi";


        /// <summary>
        /// cancellationToken.GetValueOrDefault() turns a null argument into the default
        /// CancellationToken, which can never be cancelled. The customer code is interpolated into
        /// the path held in the "requestUri" query value, and that value goes to the
        /// "allocateme/getallocateme" route.
        /// </summary>
        public async Task<string> GetAllocateMe(string customerCode, CancellationToken? cancellationToken = null)
        {
            return await GetAsync<string>("allocateme/getallocateme", cancellationToken.GetValueOrDefault(),
                new Dictionary<string, string> {["requestUri"] = $"/webapi/api/organisation/{customerCode}/clusterterms"}).ConfigureAwait(false);
        }


        #region TempStaffAvailability




        /// <summary>
        /// Both dates are formatted by GetFormattedDateTimeParameter and passed as "from" and "to"
        /// query values. The wrapped response is returned unchanged, with no unwrapping.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetPersonTempStaffAvailabilitiesAsync")]
        public async Task<RosterApiBaseResponse<LoopTempStaffAvailabilities>> GetPersonTempStaffAvailabilitiesAsyncOdata(DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            return await GetAsync<RosterApiBaseResponse<LoopTempStaffAvailabilities>>("persontempstaffavailabilities",
                cancellationToken, new Dictionary<string, string> {{"from", GetFormattedDateTimeParameter(from)},
                    {"to", GetFormattedDateTimeParameter(to)}}).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when the reply is null or an empty list. Otherwise only the first wrapper
        /// is used, and any later elements are ignored.
        /// </summary>
        public async Task<LoopTempStaffAvailabilities> GetPersonTempStaffAvailabilitiesAsync(DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            var response =  await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/availabilities/personTempStaffAvailabilities",
                cancellationToken, new Dictionary<string, string> {{"from", GetFormattedDateTimeParameter(from)},
                    {"to", GetFormattedDateTimeParameter(to)}}).ConfigureAwait(false);
            var result = response?.FirstOrDefault();
            if (result != null)
            {
                try
                {
                    // The wrapper's Result is itself JSON text, so a second deserialization is
                    // needed to reach TempStaffAvailabilitiesResponse. A parse failure is rethrown
                    // to the caller. This differs from GetUnitPreferences and GetCallOutTypes,
                    // which swallow such failures and return null.
                    var responseResult = JsonConvert.DeserializeObject<TempStaffAvailabilitiesResponse>(result.Result);
                    return responseResult.TempStaffAvailabilities;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return null;

        }



        /// <summary>
        /// This method and the five after it differ only in DTO type and route name. Each posts the
        /// whole command as the body and hands the raw RosterApiCommandResultResponse to
        /// GetCommandResult for conversion.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use AddTempStaffAvailabilityOccurrences")]
        public async Task<RosterApiCommandResult> AddTempStaffAvailabilityOccurrencesOdata(
            AddTempStaffAvailabilityOccurrencesDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<AddTempStaffAvailabilityOccurrencesDto, RosterApiCommandResultResponse>("addtempstaffavailabilityoccurrences", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        [Obsolete("OData endpoint for backward compatibility - use EditTempStaffAvailability")]
        public async Task<RosterApiCommandResult> EditTempStaffAvailabilityOdata(
            EditTempStaffAvailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<EditTempStaffAvailabilityDto, RosterApiCommandResultResponse>("edittempstaffavailability", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        [Obsolete("OData endpoint for backward compatibility - use RemoveTempStaffAvailability")]
        public async Task<RosterApiCommandResult> RemoveTempStaffAvailabilityOdata(
            RemoveTempStaffAvailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<RemoveTempStaffAvailabilityDto, RosterApiCommandResultResponse>("removetempstaffavailability", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        [Obsolete("OData endpoint for backward compatibility - use AddTempStaffUnAvailabilityOccurrences")]
        public async Task<RosterApiCommandResult> AddTempStaffUnAvailabilityOccurrencesOdata(
            AddTempStaffUnavailabilityOccurrencesDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<AddTempStaffUnavailabilityOccurrencesDto, RosterApiCommandResultResponse>("addtempstaffunavailabilityoccurrences", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        [Obsolete("OData endpoint for backward compatibility - use EditTempStaffUnAvailability")]
        public async Task<RosterApiCommandResult> EditTempStaffUnAvailabilityOdata(
            EditTempStaffUnavailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<EditTempStaffUnavailabilityDto, RosterApiCommandResultResponse>("edittempstaffunavailability", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        [Obsolete("OData endpoint for backward compatibility - use RemoveTempStaffUnAvailability")]
        public async Task<RosterApiCommandResult> RemoveTempStaffUnAvailabilityOdata(
           RemoveTempStaffUnavailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<RemoveTempStaffUnavailabilityDto, RosterApiCommandResultResponse>("removetempstaffunavailability", command,
                cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }



        /// <summary>
        /// Comments are escaped before being placed into the URI; other values are placed through
        /// string interpolation, so they reach the server exactly as formatted by ToString.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> AddTempStaffAvailabilityOccurrences(
                AddTempStaffAvailabilityOccurrencesDto command, CancellationToken? cancellationToken)
        {
            // A null date becomes an empty string, so the parameter is still present in the query
            // with no value, as in "validDate=&start=...". The command object is not sent as the
            // body: a new empty AddTempStaffAvailabilityOccurrencesDto is posted, so any field not
            // copied into the query does not reach the server.
            var formattedValidDt = command.ValidDate != null ? GetFormattedDateTimeParameter(command.ValidDate.Value) : "";
            var formattedStartDt = command.Start != null ? GetFormattedDateTimeParameter(command.Start.Value) : "";
            var formattedEndDt = command.End != null ? GetFormattedDateTimeParameter(command.End.Value) : "";
            var response = await PostAsync<AddTempStaffAvailabilityOccurrencesDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"EmployeeAccessProxy/Availabilities/CreateTempStaffAvailabilityOccurrences?personID={command.PersonID}&validDate={formattedValidDt}&start={formattedStartDt}&end={formattedEndDt}&noOfOccurrences={command.NoOfOccurrences}&tempStaffDefaultAvailabilityId={command.TempStaffDefaultAvailabilityID}&comments={Uri.EscapeDataString(command.Comments ?? string.Empty)}",
                new AddTempStaffAvailabilityOccurrencesDto(), cancellationToken).ConfigureAwait(false);
            // Only the wrapper's Result is returned. Reading it from a null response would throw
            // NullReferenceException, unlike UpdateUnitPreferences, which uses "?.".
            return response.Result;
        }

        /// <summary>
        /// The target record is chosen by command.Id. lockVersion is fixed at 0 here rather than
        /// taken from the command. UpdateUnitPreferences does the opposite and forwards
        /// command.LockVersion.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> EditTempStaffAvailability(
                EditTempStaffAvailabilityDto command, CancellationToken? cancellationToken)
        {
            // The same null-to-empty formatting as the Add method applies here. Clearing Start or
            // End therefore sends "start=" or "end=" with an empty value.
            var formattedStartDt = command.Start != null ? GetFormattedDateTimeParameter(command.Start.Value) : "";
            var formattedEndDt = command.End != null ? GetFormattedDateTimeParameter(command.End.Value) : "";
            var response = await PostAsync<EditTempStaffAvailabilityDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"EmployeeAccessProxy/Availabilities/UpdateTempStaffAvailability?tempStaffAvailabilityID={command.Id}&lockVersion=0&personID={command.PersonID}&start={formattedStartDt}&end={formattedEndDt}&tempStaffDefaultAvailabilityId={command.TempStaffDefaultAvailabilityID}&comments={Uri.EscapeDataString(command.Comments ?? string.Empty)}", new EditTempStaffAvailabilityDto(), cancellationToken).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// Only the Id goes into the query, together with lockVersion=0. The posted body is a new
        /// empty RemoveTempStaffAvailabilityDto.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> RemoveTempStaffAvailability(
            RemoveTempStaffAvailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<RemoveTempStaffAvailabilityDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"employeeAccessProxy/Availabilities/DeleteTempStaffAvailability?tempStaffAvailabilityID={command.Id}&lockVersion=0", new RemoveTempStaffAvailabilityDto(), cancellationToken).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// This is the unavailability variant. It takes dates from StartDateTime and EndDateTime
        /// instead of Start and End, and it sends no validDate or default-availability id. Comments
        /// are escaped the same way as in the availability methods.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> AddTempStaffUnAvailabilityOccurrences(
            AddTempStaffUnavailabilityOccurrencesDto command, CancellationToken? cancellationToken)
        {
            var formattedStartDt = command.StartDateTime != null ? GetFormattedDateTimeParameter(command.StartDateTime.Value) : "";
            var formattedEndDt = command.EndDateTime != null ? GetFormattedDateTimeParameter(command.EndDateTime.Value) : "";
            var response = await PostAsync<AddTempStaffUnavailabilityOccurrencesDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"EmployeeAccessProxy/Availabilities/CreateTempStaffUnavailabilityOccurrences?personID={command.PersonID}&start={formattedStartDt}&end={formattedEndDt}&noOfOccurrences={command.NoOfOccurrences}&comments={Uri.EscapeDataString(command.Comments ?? string.Empty)}", new AddTempStaffUnavailabilityOccurrencesDto(), cancellationToken).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// The parameter order differs from the availability edit: lockVersion=0 comes last. The
        /// order of query parameters does not change what name/value pairs the query carries.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> EditTempStaffUnAvailability(
            EditTempStaffUnavailabilityDto command, CancellationToken? cancellationToken)
        {
            var formattedStartDt = command.StartDateTime != null ? GetFormattedDateTimeParameter(command.StartDateTime.Value) : "";
            var formattedEndDt = command.EndDateTime != null ? GetFormattedDateTimeParameter(command.EndDateTime.Value) : "";
            var response = await PostAsync<EditTempStaffUnavailabilityDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"EmployeeAccessProxy/Availabilities/UpdateTempStaffUnavailability?tempStaffUnavailabilityID={command.Id}&personID={command.PersonID}&start={formattedStartDt}&end={formattedEndDt}&comments={Uri.EscapeDataString(command.Comments ?? string.Empty)}&lockVersion=0", new EditTempStaffUnavailabilityDto(), cancellationToken).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// This mirrors RemoveTempStaffAvailability but uses the unavailability id parameter name.
        /// The body is again a new empty DTO, and only the query identifies the record.
        /// </summary>
        public async Task<EmployeeAccessCommandResult> RemoveTempStaffUnAvailability(
           RemoveTempStaffUnavailabilityDto command, CancellationToken? cancellationToken)
        {
            var response = await PostAsync<RemoveTempStaffUnavailabilityDto, EmployeeAccessResponse<EmployeeAccessCommandResult>>(
                $"employeeAccessProxy/Availabilities/DeleteTempStaffUnavailability?tempStaffUnavailabilityID={command.Id}&lockVersion=0", new RemoveTempStaffUnavailabilityDto(), cancellationToken).ConfigureAwait(false);
            return response.Result;
        }

        #endregion TempStaffAvailability

        #region Bank Duties

        /// <summary>
        /// All filters travel as query values, and the list and object filters are sent as JSON
        /// text. settings is dereferenced with no null check. Its matching properties fall back to
        /// "{}" and its grade types to "[]" when they are null.
        /// </summary>
        public async Task<RosterApiBaseResponse<LoopBankDuties>> GetAvailableBankDuties(
            int pageNumber,
            int pageSize,
            DateTime from,
            DateTime to,
            DutiesFilter settings,
            string shiftStartTime,
            string shiftEndTime,
            CancellationToken cancellationToken)
        {
            // SerializeObject of an empty list yields "[]", and of a plain object yields "{}".
            // These two strings fill every filter this method never takes from settings.
            var emptyListJson = JsonConvert.SerializeObject(new List<string>());

            var emptyObjectJson = JsonConvert.SerializeObject(new object());

            string requestUri = "listavailableduties";
            // Both "from" and "From" are added with the same value. The dictionary uses the
            // default case-sensitive comparer, so these are two separate entries. A second key
            // identical in case would make the initializer throw ArgumentException.
            var parameters = new Dictionary<string, string>
            {
                {"from", GetUnspecifiedFormattedDateTimeParameter(from)},
                {"From", GetUnspecifiedFormattedDateTimeParameter(from)},
                {"To", GetUnspecifiedFormattedDateTimeParameter(to)},
                {"SpecificUnitsJson", emptyListJson},
                {"UnitsMatchingJson", JsonConvert.SerializeObject(settings.UnitsMatching ?? new object())},
                {"SpecificLocationTypesJson", emptyListJson},
                {"LocationTypesMatchingJson", emptyObjectJson},
                {"SpecificSitesJson", emptyListJson},
                {"SitesMatchingJson", JsonConvert.SerializeObject(settings.SitesMatching ?? new object())},
                {"SpecificGradesJson", emptyListJson},
                {"GradesMatchingJson", JsonConvert.SerializeObject(settings.GradesMatching ?? new object())},
                {"SpecificGradeTypesJson", JsonConvert.SerializeObject(settings.SpecificGradeTypes ?? new List<EntityReference>())},
                {"GradeTypesMatchingJson", emptyObjectJson},
                {"SpecificSpecialitiesJson", emptyListJson},
                {"SpecialitiesMatchingJson", emptyObjectJson},
                {"ShiftTypesSpaceSeparated", settings.ShiftTypes?.Any() == true ? string.Join(" ", settings.ShiftTypes) : string.Empty},
                {"InterestExpressed", settings.InterestExpressed},
                {"WithBlocks", settings.WithBlocks},
                {"IsPreferred", settings.IsPreferred},
                {"StartTime.From", shiftStartTime},
                {"StartTime.To", shiftEndTime},
                {"PageNumber", pageNumber.ToString()},
                {"Size", pageSize.ToString()}
            };

            return await GetAsync<RosterApiBaseResponse<LoopBankDuties>>(requestUri, cancellationToken, parameters).ConfigureAwait(false);

        }

        /// <summary>
        /// The duty id is passed as the only query value. The reply has the same wrapped bank-duty
        /// shape as GetAvailableBankDuties, so callers can read both the same way.
        /// </summary>
        public async Task<RosterApiBaseResponse<LoopBankDuties>> GetBankDutiesPartOfBlock(string dutyId, CancellationToken cancellationToken)
        {
            return await GetAsync<RosterApiBaseResponse<LoopBankDuties>>("dutiespartofblock", cancellationToken, new Dictionary<string, string> { { "dutyId", dutyId } }).ConfigureAwait(false);
        }

        /// <summary>
        /// POST /rosteringapi/BookDuty
        /// </summary>
        public async Task<RosterApiCommandResult> BookDuty(
            BookDutyCommandDto command,
            CancellationToken? cancellationToken)
        {
            // The whole command goes as the POST body, unlike the EmployeeAccessProxy methods. The
            // reply is converted by GetCommandResult, and the booking commands below follow this
            // same two-step pattern.
            var response = await PostAsync<
                BookDutyCommandDto,
                RosterApiCommandResultResponse
            >(
                "bookduty",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        /// <summary>
        /// POST /rosteringapi/BookBlockBankDuty
        /// </summary>
        public async Task<RosterApiCommandResult> BookBlockBankDuty(
            BookBlockBankDutyCommandDto command,
            CancellationToken? cancellationToken)
        {
            // This is the block form of BookDuty. Only the DTO type and the route name differ.
            var response = await PostAsync<
                BookBlockBankDutyCommandDto,
                RosterApiCommandResultResponse
            >(
                "bookblockbankduty",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        /// <summary>
        /// POST /rosteringapi/ExpressInterest
        /// </summary>
        public async Task<RosterApiCommandResult> ExpressInterest(
            ExpressInterestCommandDto command,
            CancellationToken? cancellationToken)
        {
            // This is the same post-then-GetCommandResult sequence with the ExpressInterest route
            // and DTO.
            var response = await PostAsync<
                ExpressInterestCommandDto,
                RosterApiCommandResultResponse
            >(
                "expressinterest",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        /// <summary>
        /// POST /rosteringapi/ExpressInterestForBlockDuty
        /// </summary>
        public async Task<RosterApiCommandResult> ExpressInterestForBlockDuty(
            ExpressInterestForBlockDutyCommandDto command,
            CancellationToken? cancellationToken)
        {
            // This is the block-duty counterpart of ExpressInterest and uses the same request and
            // reply types pattern.
            var response = await PostAsync<
                ExpressInterestForBlockDutyCommandDto,
                RosterApiCommandResultResponse
            >(
                "expressinterestforblockduty",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        /// <summary>
        /// POST /rosteringapi/RemoveExpressInterest
        /// </summary>
        public async Task<RosterApiCommandResult> RemoveExpressInterest(
            RemoveExpressInterestCommandDto command,
            CancellationToken? cancellationToken)
        {
            // This undoes ExpressInterest through its own route. The reply is converted by the
            // same GetCommandResult path.
            var response = await PostAsync<
                RemoveExpressInterestCommandDto,
                RosterApiCommandResultResponse
            >(
                "removeexpressinterest",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }
        /// <summary>
        /// This is the block-duty counterpart of RemoveExpressInterest. It posts the command to
        /// "removeexpressinterestforblockduty" and converts the reply with GetCommandResult.
        /// </summary>
        public async Task<RosterApiCommandResult> RemoveExpressInterestForBlockDuty(
           RemoveExpressInterestForBlockDutyCommandDto command,
           CancellationToken? cancellationToken)
        {
            var response = await PostAsync<
                RemoveExpressInterestForBlockDutyCommandDto,
                RosterApiCommandResultResponse
            >(
                "removeexpressinterestforblockduty",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        /// <summary>
        /// POST /rosteringapi/CancelDutyAssignmentWithReason
        /// </summary>
        public async Task<RosterApiCommandResult> CancelDutyAssignmentWithReason(
            CancelDutyAssignmentWithReasonCommandDto command,
            CancellationToken? cancellationToken)
        {
            // The cancellation reason is whatever the command DTO carries. This method adds
            // nothing to the body before posting.
            var response = await PostAsync<
                CancelDutyAssignmentWithReasonCommandDto,
                RosterApiCommandResultResponse
            >(
                "canceldutyassignmentwithreason",
                command,
                cancellationToken
            ).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        #endregion Bank Duties

        #region  ShiftPreference


        /*   unit preferences   */
        public async Task<List<UnitPreferencesDto>> GetUnitPreferences(CancellationToken? cancellationToken)
        {
            // The proxy replies with a list of wrappers whose Result holds JSON text. Only the
            // first wrapper's Result is read.
            var result= await GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/Accounts/UnitPreferences", cancellationToken
                ).ConfigureAwait(false);
            var x= result?.FirstOrDefault()?.Result;
            // Null is returned in four cases: no reply, an empty list, a null Result, or a parse
            // failure. Callers cannot tell these cases apart.
            if (x != null)
            {
                try 
                {
                    return JsonConvert.DeserializeObject<List<UnitPreferencesDto>>(x);
                   
                }
                catch (Exception ex)
                {
                    // A deserialization exception is written to the console and not rethrown, so
                    // control falls through to return null.
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        public async Task<RosterApiCommandResult> UpdateUnitPreferences(UpdateUnitPreferenceDto command, CancellationToken? cancellationToken)
        {
            // The ids become strings. The enum is cast to int first, so its numeric value is sent,
            // for example "2" and not the member name. unitPreferenceReasonId is always given a
            // null value.
            var queryParamDict = new Dictionary<string, string>
            {
                 { "unitPreferenceId", command.UnitPreferenceID.ToString() },
                 { "orgUnitId", command.OrgUnitID.ToString() },
                 { "personId", command.PersonID.ToString() },
                 { "unitPreferenceTypeId", ((int)command.UnitPreferenceType).ToString() },
                 { "unitPreferenceReasonId", null },
                 { "lockVersion", command.LockVersion.ToString() },
            };

            // Unlike the temp-staff proxy commands, this posts the real command as the body and
            // passes the query values as a separate dictionary.
            var response =  await PostAsync<UpdateUnitPreferenceDto, 
                EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Accounts/UpdateUnitPreferences",
                command, cancellationToken, queryParamDict).ConfigureAwait(false);
            // The "?." returns null instead of throwing when the post gives back no response
            // object.
            return response?.Result;
        }
       #endregion ShiftPreference


        #region call out 
       /// <summary>
       /// The reply is deserialized as a list of lists of CallOutType. The payload is expected to
       /// be a JSON array of arrays, such as [[...],[...]].
       /// </summary>
       public async Task<IList<List<CallOutType>>> GetCallOutTypes(int postingId, DateTime from, int duration, CancellationToken? cancellationToken)
       {
            // postingId and duration are sent as plain integers, and from goes through
            // GetFormattedDateTimeParameter. The units of duration are not set here.
            var response  = await GetAsync<List<EmployeeAccessResponse<string>>>(
                        $"EmployeeAccessProxy/CallOuts/PostingCallOutTypes",
                        cancellationToken,
                        new Dictionary<string, string> {
                            { "postingID", postingId.ToString() },
                            { "from", GetFormattedDateTimeParameter(from) },
                            { "duration", duration.ToString() }}).ConfigureAwait(false);

            var x = response?.FirstOrDefault();
            // Only the wrapper is null-checked, not its Result. Any exception raised while
            // deserializing Result, including one from a null Result, is caught below.
            if (x != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<List<CallOutType>>>(x.Result);

                }
                catch (Exception ex)
                {
                    // The exception is written to the console and swallowed, so any failure leads
                    // to the same null as an empty reply.
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        #endregion 

    }
}
