/*
 * Wraps the timesheet, unavailability, overtime and allowance endpoints of a roster service, and
 * sets up the JSON settings and endpoint table the client uses. Each call copies its inputs into a
 * dictionary of string parameters and hands them to the base class's GetAsync or PostAsync.
 * Lookups receive a list of responses and read the first element's Result as a JSON string, which
 * is deserialized with JsonConvert without this client's own settings. Commands return the Result
 * of a single response. Every lookup returns null when the response, the first element or its
 * Result is missing, and also when deserialization throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Personal;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient, IBaseApiClient
    {
        /// <summary>
        /// Sends the duty assignment id and returns the first entry of the decoded list, or null
        /// when the service returns nothing usable.
        /// </summary>
        public async Task<AlsoAssignedDutyAssignments?> GetTimesheetAlsoAssignedDutyAssignments(
            int dutyAssignmentId,
            CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {"dutyAssignmentId", dutyAssignmentId.ToString()},
            };
            // Only the first response in the list is read; any later elements are ignored.
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/AlsoAssignedStaff", cancellationToken, parameters).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();
            if (raw?.Result != null)
            {
                try
                {
                    // The payload is an array, so FirstOrDefault picks one entry: a JSON "[]"
                    // yields null, the same as a missing result.
                    return JsonConvert.DeserializeObject<List<AlsoAssignedDutyAssignments>>(raw.Result)?.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // The exception is written to the console and swallowed, so control falls
                    // through to the null return and callers cannot tell a malformed payload from
                    // an empty one.
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Removes a duty assignment by id, sending back the lock version read with the duty so the
        /// service can compare it with its own.
        /// </summary>
        public async Task<RosterApiCommandResult?> DeleteTimesheet(AssignedDutyForPerson groupedDutyModel,
            CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
            {
                { "dutyAssignmentID", groupedDutyModel.Id },
                { "lockVersion", groupedDutyModel.LockVersion.ToString() }
            };
            // The body is an empty anonymous object; the id and lock version travel only in the
            // parameters.
            var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/RemoveWebTimesheetDuty", new { }, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Adds a duty to a timesheet, sending the fields both as parameters and as the serialized
        /// DTO body.
        /// </summary>
        public async Task<RosterApiCommandResult?> AddTimesheetDuty(AddTimesheetDutyDto timesheetDutyDto,
            CancellationToken cancellationToken)
        {
            // In the "yyyy-MM-ddTHH:mm:ssZ" pattern, T and Z are copied as literal text and the
            // value's own clock reading is written with no time-zone conversion; a null On becomes
            // an empty string, while Start and End are sent as the strings given.
            var parameters = new Dictionary<string, string>
            {
                 {"postingID" , timesheetDutyDto.PostingId.ToString()},
                    {"on" ,  timesheetDutyDto.On?.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) ?? "" },
                    {"start" ,  timesheetDutyDto.Start },
                    {"shiftID" ,  timesheetDutyDto.ShiftId.ToString() },
                    {"end" ,  timesheetDutyDto.End },
                    {"lockVersion" ,  timesheetDutyDto.LockVersion.ToString() }
            };
            var response = await PostAsync<AddTimesheetDutyDto, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/AddWebTimesheetDutyAssignment", timesheetDutyDto, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }
        /// <summary>
        /// Fetches the non-effective reason groups; it takes no parameters and, unlike the other
        /// lookups, accepts a nullable token.
        /// </summary>
        public async Task<NonEffectiveGroup?> GetUnavailabilities(CancellationToken? cancellationToken)
        {
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Timesheet/NonEffectiveReasonGroups", cancellationToken).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();

            if (raw?.Result != null)
            {
                try
                {
                    // The payload is one object rather than an array, so it is decoded directly
                    // with no FirstOrDefault step.
                    var data = JsonConvert.DeserializeObject<NonEffectiveGroup>(raw.Result);
                    return data;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }
        /// <summary>
        /// Records a period of unavailability, sending the DTO as the body and its fields as
        /// parameters.
        /// </summary>
        public async Task<RosterApiCommandResult?> AddTimesheetUnavailability(AddTimesheetUnavailabilityDto addTimesheetUnavailabilityDto, CancellationToken cancellationToken)
        {
            // Null start and end times are replaced with empty strings; From uses the same
            // literal-Z date pattern as the duty calls.
            var parameters = new Dictionary<string, string>
            {
                { "postingID" , addTimesheetUnavailabilityDto.PostingId.ToString() },
                { "startTime" , addTimesheetUnavailabilityDto.StartTime ?? string.Empty},
                { "endTime" , addTimesheetUnavailabilityDto.EndTime ?? string.Empty},
                { "lockVersion" , addTimesheetUnavailabilityDto.LockVersion.ToString() },
                { "duration" , addTimesheetUnavailabilityDto.Duration.ToString() },
                { "nonEffectiveReasonID" , addTimesheetUnavailabilityDto?.NonEffectiveReasonId?.ToString() },
                { "from" , addTimesheetUnavailabilityDto?.From.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) },
            };
            var response = await PostAsync<AddTimesheetUnavailabilityDto, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/AddWebTimesheetNonEffective", addTimesheetUnavailabilityDto, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }
        /// <summary>
        /// Removes an unavailability period by its id and lock version, with an empty body as in
        /// DeleteTimesheet.
        /// </summary>
        public async Task<RosterApiCommandResult?> DeleteTimesheetNonEffective(
            NonEffectiveForPerson nonEffective,
            CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
            {
                { "nonEffectiveID", nonEffective.Id },
                { "lockVersion", nonEffective.LockVersion.ToString() }
            };
            var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/RemoveWebTimesheetNonEffective", new { }, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }
        /// <summary>
        /// Edits an existing unavailability period; all data goes in the parameters and the body is
        /// empty.
        /// </summary>
        public async Task<RosterApiCommandResult?> EditTimesheetUnavailability(EditTimesheetUnavailabilityDto nonEffective, CancellationToken cancellationToken)
        {
            // Unlike the add call, StartTime, EndTime and Comments are passed with no empty-string
            // fallback.
            var parameters = new Dictionary<string, string>
            {
                { "personNonEffectivePeriodID", nonEffective.PersonNonEffectivePeriodId.ToString() },
                { "lockVersion", nonEffective.LockVersion.ToString() },
                { "startTime", nonEffective.StartTime},
                { "endTime", nonEffective.EndTime},
                { "duration", nonEffective.Duration.ToString() },
                { "postingID", nonEffective.PostingId.ToString() },
                { "comments", nonEffective.Comments }
            };
            var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/EditWebTimesheetNonEffective", new { }, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Edits a duty's times, rest time and change notes, posting the DTO as the body as well.
        /// </summary>
        public async Task<RosterApiCommandResult?> EditTimesheetDuty(EditTimesheetDutyDto editTimesheetDutyDto, CancellationToken cancellationToken)
        {
            // A null StartDate or EndDate is sent as an empty string instead of a formatted date.
            var parameters = new Dictionary<string, string>
                {
                    { "dutyID" , editTimesheetDutyDto.DutyId.ToString()},
                    { "startDate" , editTimesheetDutyDto.StartDate?.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)?? "" },
                    { "restTime" , editTimesheetDutyDto.RestTime.ToString() },
                    { "endDate" , editTimesheetDutyDto.EndDate?.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) ?? "" },
                    { "planChangeNotes" , editTimesheetDutyDto.PlanChangeNotes },
                    { "lockVersion" , editTimesheetDutyDto.LockVersion.ToString() }
                };

            var response = await PostAsync<EditTimesheetDutyDto, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Timesheet/EditWebTimesheetDutyAssignment", editTimesheetDutyDto, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Returns the overtime rates for one duty assignment.
        /// </summary>
        public async Task<List<OvertimeRate>?> GetOvertimeRates(int dutyAssignmentId, CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {"dutyAssignmentID", dutyAssignmentId.ToString()}
            };
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/OvertimeRates", cancellationToken, parameters).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();
            if (raw?.Result != null)
            {
                try
                {
                    // The payload is an array of arrays and only the first inner list is kept: for
                    // example a result of two nested lists, the first holding two rates and the
                    // second one, returns the two-rate list, while "[]" returns null.
                    return JsonConvert.DeserializeObject<List<List<OvertimeRate>>>(raw.Result)?.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the full list of overtime reasons; an empty parameter dictionary is passed
        /// instead of omitting the argument.
        /// </summary>
        public async Task<List<OvertimeReason>?> GetOvertimeReasons(CancellationToken cancellationToken)
        {
            var emptyParameters = new Dictionary<string, string>();
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/OvertimeReasons", cancellationToken, emptyParameters).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();
            if (raw?.Result != null)
            {
                try
                {
                    // Unlike the rate lookups, the whole decoded list is returned, so an empty
                    // array yields an empty list rather than null.
                    return JsonConvert.DeserializeObject<List<OvertimeReason>>(raw.Result);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the full list of allowance reasons, built the same way as GetOvertimeReasons.
        /// </summary>
        public async Task<List<AllowanceReason>?> GetAllowanceReasons(CancellationToken cancellationToken)
        {
            var emptyParameters = new Dictionary<string, string>();
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/AllowanceReasons", cancellationToken, emptyParameters).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();
            if (raw?.Result != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<AllowanceReason>>(raw.Result);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the work rates that allowances can be charged against for one duty assignment,
        /// as the full decoded list.
        /// </summary>
        public async Task<List<AllowanceRate>?> GetWorkratesForAllowances(int dutyAssignmentId, CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {"dutyAssignmentID", dutyAssignmentId.ToString()}
            };
            var response = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/WorkRatesForAllowance", cancellationToken, parameters).ConfigureAwait(false);
            var raw = response?.FirstOrDefault();
            if (raw?.Result != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<AllowanceRate>>(raw.Result);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Assigns overtime to a duty: the duty's times, rest time, notes and lock version go in
        /// the parameters and only the overtime details form the body.
        /// </summary>
        public async Task<RosterApiCommandResult?> AssignAdvancedOvertime(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto, CancellationToken cancellationToken)
        {
            // StartDate and EndDate keys are capitalized differently from the other keys and are
            // sent exactly as written.
            var parameters = new Dictionary<string, string>
                {
                    {"dutyAssignmentID", assignAdvancedOvertimeDto.DutyAssignmentID.ToString()},
                    {"StartDate", assignAdvancedOvertimeDto.StartDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)},
                    {"restTime", assignAdvancedOvertimeDto.RestTime.ToString()},
                    {"EndDate", assignAdvancedOvertimeDto.EndDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)},
                    {"planChangeNotes", assignAdvancedOvertimeDto.PlanChangeNotes},
                    {"lockVersion", assignAdvancedOvertimeDto.LockVersion.ToString()},
                };
            // The body type is IEnumerable<OvertimeDto>, so the details are serialized as a JSON
            // array.
            var response = await PostAsync<IEnumerable<OvertimeDto>, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/DutyAssignment/AssignAdvancedOvertime", assignAdvancedOvertimeDto.OvertimeDetails, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Same parameters as AssignAdvancedOvertime, but taken as separate arguments, with a
        /// combined allowances-and-overtimes DTO as the body.
        /// </summary>
        public async Task<RosterApiCommandResult?> AssignAdvancedOvertimeAndAward(int dutyAssignmentId, short lockVersion, DateTime startDate, DateTime endDate, int restTime, string planChangeNotes, AssignAdvancedOvertimeAndAwardDTOs allowancesAndOvertimes, CancellationToken cancellationToken)
        {
            var parameters = new Dictionary<string, string>
                {
                    {"dutyAssignmentID", dutyAssignmentId.ToString()},
                    {"StartDate", startDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)},
                    {"restTime", restTime.ToString()},
                    {"EndDate", endDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)},
                    {"planChangeNotes", planChangeNotes},
                    {"lockVersion", lockVersion.ToString()},
                };
            var response = await PostAsync<AssignAdvancedOvertimeAndAwardDTOs, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/DutyAssignment/AssignAdvancedOvertimeAndAward", allowancesAndOvertimes, cancellationToken, parameters).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Builds four serializer settings that differ only in indentation and time-zone handling,
        /// then creates the endpoint table.
        /// </summary>
        public RosterApiClient(HttpClient httpClient) : base(httpClient)
        {
            // Used by GetFormattedDateTimeParameter; Utc handling turns local DateTime values into
            // UTC before they are written.
            SerializationSettings = new JsonSerializerSettings
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Iso8601TimeSpanConverter()
                    }
            };
            // Mirrors the serialization settings without indentation, so parsed dates are
            // converted to UTC.
            DeserializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Iso8601TimeSpanConverter()
                    }
            };
            // Keeps DateTime values as Unspecified, so they are written with no zone suffix.
            SerializationUnspecifiedTimeZoneSettings = new JsonSerializerSettings
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Unspecified,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Iso8601TimeSpanConverter()
                    }
            };
            // The reading counterpart of the unspecified settings; dates are parsed without being
            // tied to a zone.
            DeserializationUnspecifiedTimeZoneSettings = new JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Unspecified,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Iso8601TimeSpanConverter()
                    }
            };
            // Created once here and exposed read-only for the rest of the client.
            ApiEndpoints = new RosterApiEndpoints();
        }

        public JsonSerializerSettings SerializationSettings { get; }

        public JsonSerializerSettings SerializationUnspecifiedTimeZoneSettings { get; }

        public JsonSerializerSettings DeserializationUnspecifiedTimeZoneSettings { get; }

        public RosterApiEndpoints ApiEndpoints { get; }

        /// <summary>
        /// Serializes the date as a JSON string and trims the surrounding quotes, giving a bare ISO
        /// 8601 text; with Utc handling a local value is shifted to UTC and the text ends in Z.
        /// </summary>
        public string GetFormattedDateTimeParameter(DateTime dateTime)
        {
            return JsonConvert.SerializeObject(dateTime, SerializationSettings).Trim('"');
        }

        /// <summary>
        /// Same as above but with Unspecified handling, so the clock reading is kept as given and
        /// no zone marker is appended.
        /// </summary>
        public string GetUnspecifiedFormattedDateTimeParameter(DateTime dateTime)
        {
            return JsonConvert.SerializeObject(dateTime, SerializationUnspecifiedTimeZoneSettings).Trim('"');
        }

        /// <summary>
        /// Never returns null: a missing response or inner result yields a default
        /// RosterApiCommandResult, so callers can read it without a null check.
        /// </summary>
        public RosterApiCommandResult GetCommandResult(RosterApiCommandResultResponse? response)
        {
            if (response?.Response != null)
            {
                return response.Response;
            }
            return new RosterApiCommandResult();
        }


        /// <summary>
        /// Percent-encodes the value for use in a URI, so a space becomes %20 and a slash becomes
        /// %2F; Uri.EscapeDataString throws ArgumentNullException on null.
        /// </summary>
        public string EscapeDataString(string param)
        {
            return Uri.EscapeDataString(param);
        }
    }
}
