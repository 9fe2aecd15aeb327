/*
 * Defines the data-transfer shapes for roster data exchanged as JSON through Newtonsoft.Json.
 * There are three kinds: response envelopes that carry a single responseObject, list wrappers that
 * hold one keyed collection, and leaf records for vacant shifts, non-effective periods, notes,
 * rule breakages, on-call duties, other staff duties and overtime. Types with JsonProperty
 * attributes bind to the exact keys written there, and types without them use the serializer's
 * naming of the property itself. Most classes pair a public parameterless constructor, which the
 * serializer uses before setting properties, with a second constructor whose parameters are all
 * optional. No type validates or converts values, so an absent key leaves its property at null or
 * at the type default.
 */
namespace Loop.Core.Roster.Dto
{
    using Framework.Core;
    using Loop.Core;
    using Loop.Core.Http;
    using Loop.Core.Roster.Dto;
    using Loop.Core.Services;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Net.Http;
    
	/// <summary>
	/// Despite the plural name, this wrapper holds one SolveZoTimesheetEntrySolveZoTimesheetEntryV1
	/// under "solveZoTimesheetEntry", not a list, so a JSON array under that key cannot be read
	/// into it.
	/// </summary>
	public class SolveZoTimesheetEntrysSolveZoTimesheetEntrysV1
	{
		/// <summary>
		/// Both constructors can be called with no arguments, but C# prefers the overload that
		/// needs no default values filled in, so new with no arguments and the serializer both land
		/// here and leave every property null.
		/// </summary>
		public SolveZoTimesheetEntrysSolveZoTimesheetEntrysV1()
		{
		}

		public SolveZoTimesheetEntrysSolveZoTimesheetEntrysV1(SolveZoTimesheetEntrySolveZoTimesheetEntryV1 solveZoTimesheetEntry = null)
		{
			this.SolveZoTimesheetEntry = solveZoTimesheetEntry;
		}
		[JsonProperty(PropertyName = "solveZoTimesheetEntry")]
		public SolveZoTimesheetEntrySolveZoTimesheetEntryV1 SolveZoTimesheetEntry { get; set; }
	}

	/// <summary>
	/// The list under "solveZoAvailabilitiesOData" stays null, not empty, when the key is missing,
	/// so callers need a null check before enumerating it.
	/// </summary>
	public class SolveZoUnavailabilities
	{
		public SolveZoUnavailabilities()
		{
		}

		public SolveZoUnavailabilities(IList<SolveZoAvailabilitiesOData> solveZoAvailabilitiesOData = null)
		{
			this.SolveZoAvailabilitiesOData = solveZoAvailabilitiesOData;
		}
		[JsonProperty(PropertyName = "solveZoAvailabilitiesOData")]
		public IList<SolveZoAvailabilitiesOData> SolveZoAvailabilitiesOData { get; set; }
	}

	/// <summary>
	/// Joins three nested objects with seven requirement fields, all typed as string, including the
	/// counts and the request flag, so the JSON text is stored unconverted.
	/// </summary>
	public class SolveZoVacantShift
	{
		public SolveZoVacantShift()
		{
		}

		/// <summary>
		/// All ten parameters default to null, and seven adjacent strings share one type, so named
		/// arguments keep values such as requirementId and locationId from being swapped without a
		/// compile error.
		/// </summary>
		public SolveZoVacantShift(DutySummary dutySummary = null, DutyTimes dutyTimes = null, RosterLocationDetails rosterLocationDetails = null, string requirementName = null, string requirementLockVersion = null, string numberOfVacancies = null, string numberOfRequests = null, string allowRequestsOverRosterDemand = null, string requirementId = null, string locationId = null)
		{
			this.DutySummary = dutySummary;
			this.DutyTimes = dutyTimes;
			this.RosterLocationDetails = rosterLocationDetails;
			RequirementName = requirementName;
			RequirementLockVersion = requirementLockVersion;
			NumberOfVacancies = numberOfVacancies;
			NumberOfRequests = numberOfRequests;
			AllowRequestsOverRosterDemand = allowRequestsOverRosterDemand;
			RequirementId = requirementId;
			LocationId = locationId;
		}
		[JsonProperty(PropertyName = "dutySummary")]
		public DutySummary DutySummary { get; set; }
		[JsonProperty(PropertyName = "dutyTimes")]
		public DutyTimes DutyTimes { get; set; }
		[JsonProperty(PropertyName = "rosterLocationDetails")]
		public RosterLocationDetails RosterLocationDetails { get; set; }
		[JsonProperty(PropertyName = "requirementName")]
		public string RequirementName { get; set; }
		[JsonProperty(PropertyName = "requirementLockVersion")]
		public string RequirementLockVersion { get; set; }
		/// <summary>
		/// Counts are strings, so comparing NumberOfRequests with NumberOfVacancies needs parsing
		/// first, because as text "10" orders before "9".
		/// </summary>
		[JsonProperty(PropertyName = "numberOfVacancies")]
		public string NumberOfVacancies { get; set; }
		[JsonProperty(PropertyName = "numberOfRequests")]
		public string NumberOfRequests { get; set; }
		/// <summary>
		/// Held as text rather than bool, so callers compare strings and an absent key gives null
		/// rather than false.
		/// </summary>
		[JsonProperty(PropertyName = "allowRequestsOverRosterDemand")]
		public string AllowRequestsOverRosterDemand { get; set; }
		[JsonProperty(PropertyName = "requirementId")]
		public string RequirementId { get; set; }
		[JsonProperty(PropertyName = "locationId")]
		public string LocationId { get; set; }
	}

	/// <summary>
	/// Has no JsonProperty attributes, so its JSON names come from the property names; Newtonsoft
	/// falls back to a case-insensitive match when reading, so "shiftType" still fills ShiftType.
	/// </summary>
	public class MultipartShiftSliceDto
	{
		public string ShiftType { get; set; }

		/// <summary>
		/// As a byte this takes only 0 to 255, and a missing key leaves 0, which cannot be told
		/// apart from an explicit 0.
		/// </summary>
		public byte Occurrence { get; set; }

        public MultipartShiftSliceDto()
        {
        }
    }

	/// <summary>
	/// Every *ResponseResponse type here follows this envelope: the payload sits under
	/// "responseObject" and only its declared type differs. Picking the wrong envelope reads the
	/// same JSON into the wrong shape, and Newtonsoft by default skips unknown keys rather than
	/// failing.
	/// </summary>
	public class MyRosterForWeekODataResponseResponse
	{
		public MyRosterForWeekODataResponseResponse()
		{
		}

		public MyRosterForWeekODataResponseResponse(CustomerResultResponseLoopRoster responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseLoopRoster ResponseObject { get; set; }
	}

	public class MyRosterODataResponseResponse
	{
		public MyRosterODataResponseResponse()
		{
		}

		public MyRosterODataResponseResponse(CustomerResultResponseSolveZoRosteringOData responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoRosteringOData ResponseObject { get; set; }
	}

	/// <summary>
	/// The plain and V1 roster envelopes share the key, so the caller's choice of class alone
	/// decides which result shape is used.
	/// </summary>
	public class MyRosterV1ODataResponseResponse
	{
		public MyRosterV1ODataResponseResponse()
		{
		}

		public MyRosterV1ODataResponseResponse(CustomerResultResponseSolveZoRosteringODataV1 responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoRosteringODataV1 ResponseObject { get; set; }
	}

	public class NewsfeedODataResponseResponse
	{
		public NewsfeedODataResponseResponse()
		{
		}

		public NewsfeedODataResponseResponse(CustomerResultResponseSolveZoNewsfeedDutiesOData responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoNewsfeedDutiesOData ResponseObject { get; set; }
	}

	/// <summary>
	/// The V1 newsfeed envelope differs from the one above only in its payload type, so the same
	/// JSON fits either one.
	/// </summary>
	public class NewsfeedODataV1ResponseResponse
	{
		public NewsfeedODataV1ResponseResponse()
		{
		}

		public NewsfeedODataV1ResponseResponse(CustomerResultResponseSolveZoNewsfeedDutiesODataV1 responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoNewsfeedDutiesODataV1 ResponseObject { get; set; }
	}

	public class NonEffectiveDetails
	{
		public NonEffectiveDetails()
		{
		}

		/// <summary>
		/// Each argument is stored as given, so a caller-supplied list is kept by reference and
		/// later changes to it show through Notes or Timesheets.
		/// </summary>
		public NonEffectiveDetails(bool? isPartialDay = null, string payrollState = null, IList<Note> notes = null, IList<NonEffectiveTimesheet> timesheets = null)
		{
			IsPartialDay = isPartialDay;
			PayrollState = payrollState;
			Notes = notes;
			Timesheets = timesheets;
		}
		/// <summary>
		/// Nullable so that a missing key stays null rather than false; test with == true when
		/// absence must count as not partial.
		/// </summary>
		[JsonProperty(PropertyName = "isPartialDay")]
		public bool? IsPartialDay { get; set; }
		[JsonProperty(PropertyName = "payrollState")]
		public string PayrollState { get; set; }
		/// <summary>
		/// Elements are Note, whose Created is a DateTime?, not the string Created used by the
		/// NonEffectiveNote classes.
		/// </summary>
		[JsonProperty(PropertyName = "notes")]
		public IList<Note> Notes { get; set; }
		[JsonProperty(PropertyName = "timesheets")]
		public IList<NonEffectiveTimesheet> Timesheets { get; set; }
	}

	/// <summary>
	/// Carries only an id, as a string, the same shape as NonEffectiveReason and OptInCommandDto,
	/// so any of them reads the same JSON.
	/// </summary>
	public class NonEffectiveDto
	{
		public NonEffectiveDto()
		{
		}

		public NonEffectiveDto(string id = null)
		{
			Id = id;
		}
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
	}

	/// <summary>
	/// Its three keys match NonEffectiveNoteV1 and NonEffNoteV1 exactly, so one JSON note fills any
	/// of them.
	/// </summary>
	public class NonEffectiveNote
	{
		public NonEffectiveNote()
		{
		}

		/// <summary>
		/// The order here is text, created, createdBy, while Note takes text, createdBy, created.
		/// Both middle values are strings here, so a positional call that swaps them compiles
		/// silently.
		/// </summary>
		public NonEffectiveNote(string text = null, string created = null, string createdBy = null)
		{
			Text = text;
			Created = created;
			CreatedBy = createdBy;
		}
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }
		/// <summary>
		/// Kept as raw text, so date parsing, and any failure of it, is left to whoever reads this
		/// value.
		/// </summary>
		[JsonProperty(PropertyName = "created")]
		public string Created { get; set; }
		[JsonProperty(PropertyName = "createdBy")]
		public string CreatedBy { get; set; }
	}

	public class NonEffectiveNotesV1
	{
		public NonEffectiveNotesV1()
		{
		}

		/// <summary>
		/// The element type is NonEffNoteV1, not NonEffectiveNoteV1; both bind the same keys, so
		/// the JSON reads the same either way.
		/// </summary>
		public NonEffectiveNotesV1(IList<NonEffNoteV1> nonEffectiveNote = null)
		{
			this.NonEffectiveNote = nonEffectiveNote;
		}
		[JsonProperty(PropertyName = "nonEffectiveNote")]
		public IList<NonEffNoteV1> NonEffectiveNote { get; set; }
	}

	public class NonEffectiveNoteV1
	{
		public NonEffectiveNoteV1()
		{
		}

		public NonEffectiveNoteV1(string text = null, string created = null, string createdBy = null)
		{
			Text = text;
			Created = created;
			CreatedBy = createdBy;
		}
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }
		[JsonProperty(PropertyName = "created")]
		public string Created { get; set; }
		[JsonProperty(PropertyName = "createdBy")]
		public string CreatedBy { get; set; }
	}

	public class NonEffectivePeriods
	{
		public NonEffectivePeriods()
		{
		}

		/// <summary>
		/// This is the non-V1 form of the "solveZoNonEffectiveDetails" list and holds
		/// SolveZoNonEffectiveDetails elements.
		/// </summary>
		public NonEffectivePeriods(IList<SolveZoNonEffectiveDetails> solveZoNonEffectiveDetails = null)
		{
			this.SolveZoNonEffectiveDetails = solveZoNonEffectiveDetails;
		}
		[JsonProperty(PropertyName = "solveZoNonEffectiveDetails")]
		public IList<SolveZoNonEffectiveDetails> SolveZoNonEffectiveDetails { get; set; }
	}

	public class NonEffectivePeriodsNonEffectivePeriodsV1
	{
		public NonEffectivePeriodsNonEffectivePeriodsV1()
		{
		}

		public NonEffectivePeriodsNonEffectivePeriodsV1(IList<SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1> solveZoNonEffectiveDetails = null)
		{
			this.SolveZoNonEffectiveDetails = solveZoNonEffectiveDetails;
		}
		/// <summary>
		/// This reuses the key "solveZoNonEffectiveDetails" from NonEffectivePeriods but with the V1
		/// element type. The class must match the payload version, because the same JSON fills
		/// either one with different shapes.
		/// </summary>
		[JsonProperty(PropertyName = "solveZoNonEffectiveDetails")]
		public IList<SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1> SolveZoNonEffectiveDetails { get; set; }
	}

	public class NonEffectiveReason
	{
		public NonEffectiveReason()
		{
		}

		public NonEffectiveReason(string id = null)
		{
			Id = id;
		}
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
	}

	/// <summary>
	/// Its payload type is the rule-breakage result; NonEffRuleBreakage below is the leaf shape for
	/// a single breakage.
	/// </summary>
	public class NonEffectiveRuleBreakagesODataResponseResponse
	{
		public NonEffectiveRuleBreakagesODataResponseResponse()
		{
		}

		public NonEffectiveRuleBreakagesODataResponseResponse(CustomerResultResponseLoopRuleBreakages responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseLoopRuleBreakages ResponseObject { get; set; }
	}

	public class NonEffectives
	{
		public NonEffectives()
		{
		}

		/// <summary>
		/// The list is keyed "loopNonEffective", unlike the "solveZoNonEffectivesOData" key used by
		/// the two wrappers below.
		/// </summary>
		public NonEffectives(IList<LoopNonEffective> loopNonEffective = null)
		{
			this.LoopNonEffective = loopNonEffective;
		}
		[JsonProperty(PropertyName = "loopNonEffective")]
		public IList<LoopNonEffective> LoopNonEffective { get; set; }
	}

	/// <summary>
	/// Same key and element type as NonEffectivesNewsfeed, so the two are interchangeable on the
	/// wire and differ only in the class name callers choose.
	/// </summary>
	public class NonEffectivesForPerson
	{
		public NonEffectivesForPerson()
		{
		}

		public NonEffectivesForPerson(IList<SolveZoNonEffectivesOData> solveZoNonEffectivesOData = null)
		{
			this.SolveZoNonEffectivesOData = solveZoNonEffectivesOData;
		}
		[JsonProperty(PropertyName = "solveZoNonEffectivesOData")]
		public IList<SolveZoNonEffectivesOData> SolveZoNonEffectivesOData { get; set; }
	}

	public class NonEffectivesForPersonNonEffectivesForPersonV1
	{
		public NonEffectivesForPersonNonEffectivesForPersonV1()
		{
		}

		public NonEffectivesForPersonNonEffectivesForPersonV1(IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> nonEffectives = null)
		{
			this.NonEffectives = nonEffectives;
		}
		/// <summary>
		/// This V1 wrapper uses the key "nonEffectives", while its V1 sibling below uses
		/// "solveZoNonEffectivesOData" for the same element type. A payload under the other key
		/// leaves this list null.
		/// </summary>
		[JsonProperty(PropertyName = "nonEffectives")]
		public IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> NonEffectives { get; set; }
	}

	public class NonEffectivesNewsfeed
	{
		public NonEffectivesNewsfeed()
		{
		}

		public NonEffectivesNewsfeed(IList<SolveZoNonEffectivesOData> solveZoNonEffectivesOData = null)
		{
			this.SolveZoNonEffectivesOData = solveZoNonEffectivesOData;
		}
		[JsonProperty(PropertyName = "solveZoNonEffectivesOData")]
		public IList<SolveZoNonEffectivesOData> SolveZoNonEffectivesOData { get; set; }
	}

	public class NonEffectivesNewsfeedNonEffectivesNewsfeedV1
	{
		public NonEffectivesNewsfeedNonEffectivesNewsfeedV1()
		{
		}

		public NonEffectivesNewsfeedNonEffectivesNewsfeedV1(IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> solveZoNonEffectivesOData = null)
		{
			this.SolveZoNonEffectivesOData = solveZoNonEffectivesOData;
		}
		[JsonProperty(PropertyName = "solveZoNonEffectivesOData")]
		public IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> SolveZoNonEffectivesOData { get; set; }
	}

	public class NonEffectiveTimesheet
	{
		public NonEffectiveTimesheet()
		{
		}

		/// <summary>
		/// Each argument defaults to null and is stored as is, so an omitted contractedTime stays
		/// null rather than becoming 0.
		/// </summary>
		public NonEffectiveTimesheet(EntityReference posting = null, int? contractedTime = null, DateTime? validDate = null)
		{
			this.Posting = posting;
			ContractedTime = contractedTime;
			ValidDate = validDate;
		}
		[JsonProperty(PropertyName = "posting")]
		public EntityReference Posting { get; set; }
		[JsonProperty(PropertyName = "contractedTime")]
		public int? ContractedTime { get; set; }
		/// <summary>
		/// A nullable date, so a missing or null "validDate" stays null instead of becoming
		/// DateTime.MinValue.
		/// </summary>
		[JsonProperty(PropertyName = "validDate")]
		public DateTime? ValidDate { get; set; }
	}

	public class NonEffNoteV1
	{
		public NonEffNoteV1()
		{
		}

		/// <summary>
		/// Same fields and parameter order as NonEffectiveNoteV1, so the two build the same JSON
		/// from the same arguments.
		/// </summary>
		public NonEffNoteV1(string text = null, string created = null, string createdBy = null)
		{
			Text = text;
			Created = created;
			CreatedBy = createdBy;
		}
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }
		[JsonProperty(PropertyName = "created")]
		public string Created { get; set; }
		[JsonProperty(PropertyName = "createdBy")]
		public string CreatedBy { get; set; }
	}

	public class NonEffRuleBreakage
	{
		public NonEffRuleBreakage()
		{
		}

		/// <summary>
		/// IsWarning and IsViolation are separate nullable flags, so the code allows both to be
		/// true, both to be false or either to be unknown; only the end time is carried.
		/// </summary>
		public NonEffRuleBreakage(bool? isWarning = null, bool? isViolation = null, DateTime? end = null, IList<NonEffRuleMessage> nonEffRuleMessages = null)
		{
			IsWarning = isWarning;
			IsViolation = isViolation;
			End = end;
			NonEffRuleMessages = nonEffRuleMessages;
		}
		[JsonProperty(PropertyName = "isWarning")]
		public bool? IsWarning { get; set; }
		[JsonProperty(PropertyName = "isViolation")]
		public bool? IsViolation { get; set; }
		[JsonProperty(PropertyName = "end")]
		public DateTime? End { get; set; }
		/// <summary>
		/// Elements are NonEffRuleMessage, each holding a single "message" string.
		/// </summary>
		[JsonProperty(PropertyName = "nonEffRuleMessages")]
		public IList<NonEffRuleMessage> NonEffRuleMessages { get; set; }
	}

	public class NonEffRuleMessage
	{
		public NonEffRuleMessage()
		{
		}

		public NonEffRuleMessage(string message = null)
		{
			Message = message;
		}
		[JsonProperty(PropertyName = "message")]
		public string Message { get; set; }
	}

	public class Note
	{
		public Note()
		{
		}

		/// <summary>
		/// Created is a DateTime? here, so a swapped positional argument fails to compile instead
		/// of storing a name as a date.
		/// </summary>
		public Note(string text = null, string createdBy = null, DateTime? created = null)
		{
			Text = text;
			CreatedBy = createdBy;
			Created = created;
		}
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }
		[JsonProperty(PropertyName = "createdBy")]
		public string CreatedBy { get; set; }
		[JsonProperty(PropertyName = "created")]
		public DateTime? Created { get; set; }
	}

	/// <summary>
	/// Has no JsonProperty attributes and no nullable dates, so a missing On or ExternalDateCreated
	/// becomes DateTime.MinValue and a missing SystemGenerated becomes false.
	/// </summary>
	public class NoteEntry
	{
		public DateTime On { get; set; }

		public string Text { get; set; }

		public bool SystemGenerated { get; set; }

		public string ExternalAuthorName { get; set; }

		public string CreatedBy { get; set; }

		public DateTime ExternalDateCreated { get; set; }

		/// <summary>
		/// EntityReference links are stored as objects, and a missing one is left null.
		/// </summary>
		public EntityReference UserAccount { get; set; }

		public EntityReference NoteGroup { get; set; }

        public NoteEntry()
        {
        }
    }

	public class Notices
	{
		public Notices()
		{
		}

		/// <summary>
		/// Holds a single notice under "solveZoLocationDutyNotice", not a list.
		/// </summary>
		public Notices(SolveZoLocationDutyNotice solveZoLocationDutyNotice = null)
		{
			this.SolveZoLocationDutyNotice = solveZoLocationDutyNotice;
		}
		[JsonProperty(PropertyName = "solveZoLocationDutyNotice")]
		public SolveZoLocationDutyNotice SolveZoLocationDutyNotice { get; set; }
	}

	public class OnCallDutiesResponseResponse
	{
		public OnCallDutiesResponseResponse()
		{
		}

		public OnCallDutiesResponseResponse(CustomerResultResponseLoopPersonOnCallDuties responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseLoopPersonOnCallDuties ResponseObject { get; set; }
	}

	public class OnCallDutyAssignmentCalloutsResponseResponse
	{
		public OnCallDutyAssignmentCalloutsResponseResponse()
		{
		}

		public OnCallDutyAssignmentCalloutsResponseResponse(CustomerResultResponseLoopOnCallDutyAssignmentCallouts responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseLoopOnCallDutyAssignmentCallouts ResponseObject { get; set; }
	}

	/// <summary>
	/// Has no JsonProperty attributes, so its keys follow the property names. Nullable&lt;T&gt; is
	/// the same type as T?, so every field except DutyAssignmentId may stay null.
	/// </summary>
	public class OnCallDutyDto
	{
		public EntityReference Duty { get; set; }
		public EntityReference DutyAssignment { get; set; }
		/// <summary>
		/// Non-nullable, so when the key is absent it reads as 0 and looks like a real id of 0; the
		/// DutyAssignment reference beside it is carried separately.
		/// </summary>
		public int DutyAssignmentId { get; set; }
		public EntityReference Posting { get; set; }
		public Nullable<DateTime> Date { get; set; }
		public string ShiftName { get; set; }
		public string ShiftShortName { get; set; }
		public string OrgUnitName { get; set; }
		public string ActivityProfileName { get; set; }
		public Nullable<DateTime> ActualStart { get; set; }
		public Nullable<DateTime> ActualEnd { get; set; }
		public Nullable<Int32> WorkTime { get; set; }
		public Nullable<Boolean> HasWorkTime { get; set; }
		public Nullable<Int32> RestTime { get; set; }
		public Nullable<Boolean> PlannedTimesDiffer { get; set; }
		public Nullable<Boolean> IsExtendedTime { get; set; }
		/// <summary>
		/// Null when the key is absent, which is not the same as a JSON 0 call-outs.
		/// </summary>
		public Nullable<Int32> NumCallOuts { get; set; }
		public LocationDetails LocationDetails { get; set; }
		public Nullable<Int32> CallOutTypeID { get; set; }
		public string CallOutTypeName { get; set; }
		public Nullable<Boolean> IsCancelled { get; set; }
		public Nullable<DateTime> CancelledOn { get; set; }
		/// <summary>
		/// Newtonsoft reads a TimeSpan from a string such as "01:30:00"; a number or badly formed
		/// text cannot be read into it.
		/// </summary>
		public Nullable<System.TimeSpan> LeadTimeDifference { get; set; }
		public string CancelReason { get; set; }

        public OnCallDutyDto()
        {
        }
    }

	public class OpenRosterInfoForPosting
	{
		public OpenRosterInfoForPosting()
		{
		}

		public OpenRosterInfoForPosting(IList<LoopOpenRosterInfoForPosting> loopOpenRosterInfoForPosting = null)
		{
			this.LoopOpenRosterInfoForPosting = loopOpenRosterInfoForPosting;
		}
		[JsonProperty(PropertyName = "loopOpenRosterInfoForPosting")]
		public IList<LoopOpenRosterInfoForPosting> LoopOpenRosterInfoForPosting { get; set; }
	}

	public class OpenRosters
	{
		public OpenRosters()
		{
		}

		/// <summary>
		/// Each list wrapper keeps the argument it is given and never creates an empty list of its
		/// own.
		/// </summary>
		public OpenRosters(IList<LoopOpenRosters> loopOpenRosters = null)
		{
			this.LoopOpenRosters = loopOpenRosters;
		}
		[JsonProperty(PropertyName = "loopOpenRosters")]
		public IList<LoopOpenRosters> LoopOpenRosters { get; set; }
	}

	public class OpenRostersResponseResponse
	{
		public OpenRostersResponseResponse()
		{
		}

		public OpenRostersResponseResponse(CustomerResultResponseSolveZoRequestDutyOpenRosters responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoRequestDutyOpenRosters ResponseObject { get; set; }
	}

	public class OptInCommandDto
	{
		public OptInCommandDto()
		{
		}

		public OptInCommandDto(string id = null)
		{
			Id = id;
		}
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
	}

	/// <summary>
	/// Unlike the other envelopes, the payload here is a CommandResponse rather than a
	/// CustomerResultResponse type.
	/// </summary>
	public class OptInCommandResponseResponse
	{
		public OptInCommandResponseResponse()
		{
		}

		public OptInCommandResponseResponse(CommandResponse responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CommandResponse ResponseObject { get; set; }
	}

	public class OrgUnitFromTrustODataResponseResponse
	{
		public OrgUnitFromTrustODataResponseResponse()
		{
		}

		public OrgUnitFromTrustODataResponseResponse(CustomerResultResponseSolveZoOrgUnitsFromTrust responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoOrgUnitsFromTrust ResponseObject { get; set; }
	}

	/// <summary>
	/// The V1 org-unit envelope pairs with OrgUnitFromTrustODataResponseResponse above and differs
	/// only in its payload type.
	/// </summary>
	public class OrgUnitFromTrustResponseV1Response
	{
		public OrgUnitFromTrustResponseV1Response()
		{
		}

		public OrgUnitFromTrustResponseV1Response(CustomerResultResponseSolveZoOrgUnitsFromTrustV1 responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoOrgUnitsFromTrustV1 ResponseObject { get; set; }
	}

	public class OtherAssignedStaff
	{
		public OtherAssignedStaff()
		{
		}

		public OtherAssignedStaff(IList<SolveZoOtherStaff> solveZoOtherStaff = null)
		{
			this.SolveZoOtherStaff = solveZoOtherStaff;
		}
		[JsonProperty(PropertyName = "solveZoOtherStaff")]
		public IList<SolveZoOtherStaff> SolveZoOtherStaff { get; set; }
	}

	/// <summary>
	/// Every field is a string, times included, so Start, End, WorkTime and RestTime need parsing
	/// before any arithmetic or ordering.
	/// </summary>
	public class OtherAssignedStaffOtherStaffDuty
	{
		public OtherAssignedStaffOtherStaffDuty()
		{
		}

		/// <summary>
		/// Twelve optional string parameters in a row means a positional mistake compiles, so named
		/// arguments keep, for example, personName and personSurname in place.
		/// </summary>
		public OtherAssignedStaffOtherStaffDuty(string start = null, string end = null, string activityFullName = null, string activityName = null, string shiftID = null, string workTime = null, string restTime = null, string workUnit = null, string assignmentUnit = null, string personName = null, string personSurname = null, string personGrade = null)
		{
			Start = start;
			End = end;
			ActivityFullName = activityFullName;
			ActivityName = activityName;
			ShiftID = shiftID;
			WorkTime = workTime;
			RestTime = restTime;
			WorkUnit = workUnit;
			AssignmentUnit = assignmentUnit;
			PersonName = personName;
			PersonSurname = personSurname;
			PersonGrade = personGrade;
		}
		[JsonProperty(PropertyName = "start")]
		public string Start { get; set; }
		[JsonProperty(PropertyName = "end")]
		public string End { get; set; }
		[JsonProperty(PropertyName = "activityFullName")]
		public string ActivityFullName { get; set; }
		[JsonProperty(PropertyName = "activityName")]
		public string ActivityName { get; set; }
		/// <summary>
		/// The key is written "shiftID" with a capital ID; output uses it letter for letter, and
		/// input also matches other casings through Newtonsoft's case-insensitive fallback.
		/// </summary>
		[JsonProperty(PropertyName = "shiftID")]
		public string ShiftID { get; set; }
		[JsonProperty(PropertyName = "workTime")]
		public string WorkTime { get; set; }
		[JsonProperty(PropertyName = "restTime")]
		public string RestTime { get; set; }
		[JsonProperty(PropertyName = "workUnit")]
		public string WorkUnit { get; set; }
		[JsonProperty(PropertyName = "assignmentUnit")]
		public string AssignmentUnit { get; set; }
		[JsonProperty(PropertyName = "personName")]
		public string PersonName { get; set; }
		[JsonProperty(PropertyName = "personSurname")]
		public string PersonSurname { get; set; }
		[JsonProperty(PropertyName = "personGrade")]
		public string PersonGrade { get; set; }
	}

	public class OtherStaffDutysODataResponseResponse
	{
		public OtherStaffDutysODataResponseResponse()
		{
		}

		public OtherStaffDutysODataResponseResponse(CustomerResultResponseLoopOtherStaffDuties responseObject = null)
		{
			ResponseObject = responseObject;
		}
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseLoopOtherStaffDuties ResponseObject { get; set; }
	}

	/// <summary>
	/// Declares no constructor, so C# supplies the public parameterless one and the serializer
	/// fills the properties afterwards. Renaming a property leaves the wire format alone, but
	/// editing a key string changes it.
	/// </summary>
	public class OvertimeEntry
	{
    
		[JsonProperty(PropertyName = "reasonId")]
		public int? ReasonId { get; set; }
		[JsonProperty(PropertyName = "rateId")]
		public int? RateId { get; set; }
		[JsonProperty(PropertyName = "rate")]
		public string Rate { get; set; }
		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }
		/// <summary>
		/// Duration is a separate string and is not worked out from Start and End here, so the
		/// three values can disagree.
		/// </summary>
		[JsonProperty(PropertyName = "duration")]
		public string Duration { get; set; }
		[JsonProperty(PropertyName = "start")]
		public DateTime? Start { get; set; }
		[JsonProperty(PropertyName = "end")]
		public DateTime? End { get; set; }
		/// <summary>
		/// From this key on, the keys are all lower-case with no camel humps, unlike "reasonId" and
		/// "rateId" above.
		/// </summary>
		[JsonProperty(PropertyName = "reasonname")]
		public string ReasonName { get; set; }
		[JsonProperty(PropertyName = "applicabilitytype")]
		public string ApplicabilityType { get; set; }
		[JsonProperty(PropertyName = "applicabilitytypename")]
		public string ApplicabilityTypeName { get; set; }
		/// <summary>
		/// The nested object keeps default property naming, so inside "multipartshiftslice" its
		/// values bind to ShiftType and Occurrence by name.
		/// </summary>
		[JsonProperty(PropertyName = "multipartshiftslice")]
		public MultipartShiftSliceDto MultipartShiftSlice { get; set; }
		/// <summary>
		/// The key is matched letter for letter, ignoring case, so its spelling must stay in step
		/// with the JSON it reads.
		/// </summary>
		[JsonProperty(PropertyName = "timesheetentyrbreakdowntype")]
		public string TimesheetEntyrBreakdownType { get; set; }
		/// <summary>
		/// Nullable, so a missing key is left null and is not read as false.
		/// </summary>
		[JsonProperty(PropertyName = "manuallyentered")]
		public bool? ManuallyEntered { get; set; }
    }
}
