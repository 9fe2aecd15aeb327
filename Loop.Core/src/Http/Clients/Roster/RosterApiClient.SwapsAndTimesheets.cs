/*
 * Wraps roster HTTP endpoints for shift swaps, timesheets, attendance events, team rosters and
 * customer lists, and each method makes a single GET or POST through the inherited GetAsync or
 * PostAsync. Most swap and timesheet calls go through an employee-access proxy that answers with a
 * list of wrappers whose Result is itself a JSON string. For those calls the method takes the
 * first wrapper and deserializes its string with Newtonsoft.Json. It returns null when the
 * response, the wrapper or the string is missing, or when parsing throws. The remaining calls
 * return the typed response as received, or unwrap it through GetCommandResult.
 */
namespace Loop.Core.Http.Clients.Roster
{
	using Loop.Core.Roster.Dto;
	using Loop.Core.Roster.Dto.Base;
	using Loop.Core.Roster.Dto.EmployeeAccess;
	using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
	using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	public partial class RosterApiClient : BaseApiClient, IRosterApiClient
	{
		/// <summary>
		/// Fetches one candidate's swap basket details: the candidate id goes as a query parameter,
		/// and the proxy's JSON string is parsed into a SwapBasketDetailsDto.
		/// </summary>
		public async Task<SwapBasketDetailsDto> GetCandidateSwapBasketDetails(int swapCandidateId, CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Swaps/CandidateSwapBasketDetails",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "swapCandidateId", swapCandidateId.ToString() }
					}).ConfigureAwait(false);

			// Only the first wrapper is read; a null or empty list yields null here, and the
			// method then returns null.
			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				// A parse failure is written to the console and swallowed, so callers get the same
				// null for bad JSON as for no data.
				try
				{
					return JsonConvert.DeserializeObject<SwapBasketDetailsDto>(listResult.Result);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Requests a swap with a matched candidate, sending all inputs as query parameters; the
		/// basket lock version travels with the request.
		/// </summary>
		public async Task<RosterApiCommandResult> RequestMatchedSwap(
			int swapBasketId,
			int swapCandidateId,
			short swapBasketLockVersion,
			CancellationToken cancellationToken,
			string note = ""
		)
		{
			// The body is an empty anonymous object, and a null note is sent as an empty string so
			// the query value is never null.
			var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>(
					"EmployeeAccessProxy/Swaps/RequestMatchedSwap",
					new { },
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "swapBasketId", swapBasketId.ToString() },
						{ "candidateID", swapCandidateId.ToString() },
						{ "swapBasketLockVersion", swapBasketLockVersion.ToString() },
						{ "note", note ?? String.Empty}
					}).ConfigureAwait(false);

			// Unlike the GET calls, this proxy response is typed directly, so Result is returned
			// without a second parse; it is null if the call gave no response.
			return response?.Result;
		}

		/// <summary>
		/// Takes no parameters and parses the first wrapper's string into a summary of the caller's
		/// swap baskets.
		/// </summary>
		public async Task<SwapBasketsSummaryData> GetSwapBasketsSummary(CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Swaps/SwapBasketsSummary",
					cancellationToken).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					return JsonConvert.DeserializeObject<SwapBasketsSummaryData>(listResult.Result);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Asks the proxy to assess swapping a basket with several candidates for one recipient
		/// posting.
		/// </summary>
		public async Task<ProposedSwapAssessmentsDto> GetAssessProposedSwap(
			int swapBasketID,
			List<int> swapCandidateIds,
			int recipientPostingId,
			CancellationToken cancellationToken
			)
		{
			// Candidate ids are sent as one comma-separated value, for example [3, 7, 12] becomes
			// "3,7,12"; an empty list sends an empty string.
			var swapCandidateIdString = string.Join(",", swapCandidateIds);

			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Swaps/AssessProposedSwap",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "swapBasketId", swapBasketID.ToString()},
						{ "swapCandidateIds",  swapCandidateIdString},
						{ "recipientPostingId", recipientPostingId.ToString() }
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					// The JSON is parsed into a response wrapper and only its
					// ProposedSwapAssessments is returned, which is null if the wrapper or that
					// property is absent.
					return JsonConvert.DeserializeObject<ProposedSwapAssessmentsResponseDto>(listResult.Result)?.ProposedSwapAssessments;
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the filter options for choosing swap candidates in a unit over a date range; both
		/// bounds are formatted by the same helper.
		/// </summary>
		public async Task<SwapFilterDetailsDataDto> GetSwapCandidateFilters(int unitId, DateTime from, DateTime to,
			CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Swaps/SwapCandidateFilters",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "unitID", unitId.ToString()},
						{ "from",  GetFormattedDateTimeParameter(from)},
						{ "to",  GetFormattedDateTimeParameter(to)},
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					return JsonConvert.DeserializeObject<SwapFilterDetailsDataDto>(listResult.Result);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a unit's swap configuration from a start date onward; unlike the filter call, no
		/// end date is sent.
		/// </summary>
		public async Task<OrgUnitSwapsConfigurationDataDto> GetOrgUnitSwapDates(int unitId, DateTime from,
			CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Swaps/OrgUnitSwapDates",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "unitID", unitId.ToString()},
						{ "from",  GetFormattedDateTimeParameter(from)},
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					return JsonConvert.DeserializeObject<OrgUnitSwapsConfigurationDataDto>(listResult.Result);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Calls the customers endpoint directly rather than through the proxy, so the typed
		/// response is returned as received, including null. The token is nullable and passed on
		/// unchanged.
		/// </summary>
		public async Task<GetCustomersResponse> GetCustomers(CancellationToken? cancellationToken)
		{
			var response = await GetAsync<GetCustomersResponse>(
				"customers",
				cancellationToken).ConfigureAwait(false);

			return response;
		}

		/// <summary>
		/// Fetches the team roster for a posting over a date range; the response is already typed,
		/// so no string parsing or exception handling happens here.
		/// </summary>
		public async Task<RosterApiBaseResponse<SolveZoTeamRostersSolveZoTeamRostersV1>> GetTeamRoster(DateTime from, DateTime to, int postingId, CancellationToken cancellationToken)
		{
			var response = await GetAsync<RosterApiBaseResponse<SolveZoTeamRostersSolveZoTeamRostersV1>>(
					"teamrosterv11",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "from", GetFormattedDateTimeParameter(from) },
						{ "to", GetFormattedDateTimeParameter(to) },
						{ "postingId", postingId.ToString()}
					}).ConfigureAwait(false);

			return response;
		}

		/// <summary>
		/// Posts the attendance command as the request body, and GetCommandResult turns the command
		/// response into a RosterApiCommandResult.
		/// </summary>
		public async Task<RosterApiCommandResult> ProcessAttendanceEvent(ProccessAttendanceEventCommandDto command, CancellationToken cancellationToken)
		{
			var response = await PostAsync<ProccessAttendanceEventCommandDto, RosterApiCommandResultResponse>(
				"proccessattendanceevent",
				command,
				cancellationToken).ConfigureAwait(false);

			return GetCommandResult(response);
		}

		/// <summary>
		/// Gets the latest attendance event on the given date and returns the typed wrapper
		/// unchanged.
		/// </summary>
		public async Task<RosterApiBaseResponse<LoopPersonAttendanceEvent>> GetLatestAttendanceEvent(DateTime on, CancellationToken cancellationToken)
		{
			var response = await GetAsync<RosterApiBaseResponse<LoopPersonAttendanceEvent>>(
					"latestattendanceevent",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "on", GetFormattedDateTimeParameter(on) }
					}).ConfigureAwait(false);

			return response;
		}

		/// <summary>
		/// Posts a new timesheet in the same way as the attendance command, but with a nullable
		/// cancellation token.
		/// </summary>
		public async Task<RosterApiCommandResult> AddTimesheet(AddModifyTimesheetCommandDto command, CancellationToken? cancellationToken)
		{
			var response = await PostAsync<AddModifyTimesheetCommandDto, RosterApiCommandResultResponse>(
				"addtimesheet",
				command,
				cancellationToken).ConfigureAwait(false);

			return GetCommandResult(response);
		}

		public async Task<List<RosterPeriodDto>> GetTimesheetRosterPeriods(CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Timesheet/TimesheetRosterPeriods",
					cancellationToken).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					// The payload is a list of lists, and only the first inner list is returned,
					// for example [[p1, p2], [p3]] gives [p1, p2].
					var rosterPeriodListResult = JsonConvert.DeserializeObject<List<List<RosterPeriodDto>>>(listResult.Result);
					return rosterPeriodListResult?.FirstOrDefault();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		public async Task<List<AvailableShiftsGroup>> GetAvailableShiftGroups(
			string postingId,
			DateTime weekStartDate,
			CancellationToken cancellationToken)
		{
			// The posting id is already a string and is sent as it stands, under the key
			// postingID, alongside the formatted week start.
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Timesheet/AvailableShiftGroups",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "postingID", postingId},
						{ "start", GetFormattedDateTimeParameter(weekStartDate) }
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					return JsonConvert.DeserializeObject<List<AvailableShiftsGroup>>(listResult.Result);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		public async Task<HoursAssignmentsWeekDto> GetHoursAssigmentsWeek(
			int postingId,
			DateTime weekStartDate,
			CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/Timesheet/HoursAssignmentsWeek",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "postingId", postingId .ToString()},
						{ "weekStartDate", GetFormattedDateTimeParameter(weekStartDate) }
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					// The week comes back as a list, and only its first entry is kept; an empty
					// list returns null.
					return JsonConvert.DeserializeObject<List<HoursAssignmentsWeekDto>>(listResult.Result)?.FirstOrDefault();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Reads one duty assignment's details by id through the duty-assignment proxy path.
		/// </summary>
		public async Task<AssignedDutyDetails> GetTimesheetAssignedDutyDetails(string dutyAssignmentId, CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/DutyAssignment/DutyAssignmentDetails",
					cancellationToken,
					new Dictionary<string, string>
					{
						{ "id", dutyAssignmentId}
					}).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					// The details arrive as a list, and only the first element is returned.
					var assignedDutyDetails = JsonConvert.DeserializeObject<List<AssignedDutyDetails>>(listResult.Result);
					return assignedDutyDetails?.FirstOrDefault();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// Looks up an activity's details under the query key activityID and keeps the first parsed
		/// element.
		/// </summary>
		public async Task<ActivityDetails> GetTimesheetActivityDetails(string activityId, CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					 "EmployeeAccessProxy/Activities/ActivityDetails",
					 cancellationToken,
					 new Dictionary<string, string>
					 {
						{ "activityID", activityId}
					 }).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					return JsonConvert.DeserializeObject<List<ActivityDetails>>(listResult.Result)?.FirstOrDefault();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}

		/// <summary>
		/// The roster item id is sent as nonEffectiveID, and the first parsed entry is returned.
		/// </summary>
		public async Task<NonEffectiveDetails> GetTimesheetNonEffectiveDetails(string rosterItemId, CancellationToken cancellationToken)
		{
			var response = await GetAsync<List<EmployeeAccessResponse<string>>>(
					"EmployeeAccessProxy/NonEffectiveDetails/GetNonEffectiveDetails",
					 cancellationToken,
					 new Dictionary<string, string>
					 {
						{ "nonEffectiveID", rosterItemId}
					 }).ConfigureAwait(false);

			var listResult = response?.FirstOrDefault();

			if (listResult?.Result != null)
			{
				try
				{
					var result = JsonConvert.DeserializeObject<List<NonEffectiveDetails>>(listResult.Result);
					return result?.FirstOrDefault();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}

			return null;
		}
	}
}
