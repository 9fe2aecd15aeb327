namespace Loop.Core.Roster.Dto
{
    using System = global::System;
    
    
    #pragma warning disable CS1591

    
    /// <summary>
    /// The Dto used to populate the client on how to connect to the application instance.
    /// </summary>
    public partial class ApplicationInstance
    {
        
        /// <summary>
        /// Initializes a new instance of the ApplicationInstance class.
        /// </summary>
        public ApplicationInstance()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ApplicationInstance class.
        /// </summary>
        public ApplicationInstance(string endpoint = default(string), string applicationCode = default(string))
        {
            // Both values are stored as given and are not checked here. A null Endpoint leaves
            // nothing to connect to.
            Endpoint = endpoint;
            ApplicationCode = applicationCode;
        }

        /// <summary>
        /// Endpoints to connect to the customer instance of Loop with.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "endpoint")]
        public string Endpoint { get; set; }

        /// <summary>
        /// The application alias that exists in the identity database.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "applicationCode")]
        public string ApplicationCode { get; set; }

    }

    /// <summary>
    /// AssignCalloutsCommandDto
    /// </summary>
    public partial class AssignCalloutsCommandDto
    {
        
        /// <summary>
        /// Initializes a new instance of the AssignCalloutsCommandDto class.
        /// </summary>
        public AssignCalloutsCommandDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignCalloutsCommandDto class.
        /// </summary>
        public AssignCalloutsCommandDto(int? dutyAssignmentID = default(int?), System.Collections.Generic.IList<CalloutDto> callouts = default(System.Collections.Generic.IList<CalloutDto>))
        {
            // Both values are optional. The parameterless overload leaves both null.
            DutyAssignmentID = dutyAssignmentID;
            Callouts = callouts;
        }

        /// <summary>
        /// DutyAssignmentID is nullable, so a command built without it serializes
        /// "dutyAssignmentID": null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyAssignmentID")]
        public int? DutyAssignmentID { get; set; }

        /// <summary>
        /// Callouts is sent exactly as supplied. A null list goes out as null and an empty list as
        /// [], so choose deliberately between the two.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "callouts")]
        public System.Collections.Generic.IList<CalloutDto> Callouts { get; set; }

    }

    /// <summary>
    /// AssignCalloutsCommandResponseResponse
    /// </summary>
    public partial class AssignCalloutsCommandResponseResponse
    {
        
        /// <summary>
        /// Initializes a new instance of the AssignCalloutsCommandResponseResponse class.
        /// </summary>
        public AssignCalloutsCommandResponseResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignCalloutsCommandResponseResponse class.
        /// </summary>
        public AssignCalloutsCommandResponseResponse(CommandResponse responseObject = default(CommandResponse))
        {
            // The ResponseObject wrapper is the only content; an empty body leaves it null.
            ResponseObject = responseObject;
        }

        /// <summary>
        /// Information about the command.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }

    }
        
    /// <summary>
    /// Assigned DutyApay information for person with param
    /// </summary>
    public partial class AssignedDutiesForPerson
    {
        /// <summary>
        /// Initializes a new instance of the AssignedDutiesForPerson class.
        /// </summary>
        public AssignedDutiesForPerson()
        {
        }
        
        /// <summary>
        /// A null list is stored as given. The constructor does not substitute an empty list.
        /// </summary>
        public AssignedDutiesForPerson(System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData> solveZoAssignedDutyDetailsOData = default(System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData>))
        {
            this.SolveZoAssignedDutyDetailsOData = solveZoAssignedDutyDetailsOData;
        }

        /// <summary>
        /// The key must match the service's "solveZoAssignedDutyDetailsOData" exactly. An unmatched
        /// key is ignored and the list stays null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAssignedDutyDetailsOData")]
        public System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData> SolveZoAssignedDutyDetailsOData { get; set; }
    }
    
    /// <summary>
    /// Assigned DutyApay information for person with param V1
    /// </summary>
    public partial class AssignedDutiesForPersonAssignedDutiesForPersonV1
    {
        /// <summary>
        /// Initializes a new instance of the AssignedDutiesForPersonAssignedDutiesForPersonV1
        /// class.
        /// </summary>
        public AssignedDutiesForPersonAssignedDutiesForPersonV1()
        {
        }
        
        public AssignedDutiesForPersonAssignedDutiesForPersonV1(System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> assignedDuties = default(System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1>))
        {
            AssignedDuties = assignedDuties;
        }

        /// <summary>
        /// the duty assignments
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "assignedDuties")]
        public System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> AssignedDuties { get; set; }
    }
    
    /// <summary>
    /// Assignedduty details
    /// </summary>
    public partial class AssignedDutyDetails
    {
        /// <summary>
        /// Initializes a new instance of the AssignedDutyDetails class.
        /// </summary>
        public AssignedDutyDetails()
        {
        }
        
        /// <summary>
        /// Every parameter is optional and defaults to null or 0, so callers can set just the
        /// fields they need by name. Every list left unset stays null rather than empty.
        /// Newtonsoft.Json builds instances through the public parameterless constructor, not this
        /// one.
        /// </summary>
        public AssignedDutyDetails(string assignmentUnitShortName = default(string), string bankBookingReferenceNumber = default(string), string owningUnitShortName = default(string), int? workTime = default(int?), int? restTime = default(int?), System.DateTime? plannedStart = default(System.DateTime?), System.DateTime? plannedEnd = default(System.DateTime?), string assignmentNumber = default(string), bool? isDetached = default(bool?), bool? isInCharge = default(bool?), string fulfilmentType = default(string), string timesheetPayrolState = default(string), string assignmentConfimationState = default(string), string unitBankNote = default(string), bool? changedPostRosterApproval = default(bool?), bool? hasRequest = default(bool?), System.DateTime? cancelledOn = default(System.DateTime?), string cancelReason = default(string), string leadTime = default(string), bool? differentFromHomeWard = default(bool?), bool? isPartOfBlock = default(bool?), LocationDetails locationDetails = default(LocationDetails), System.Collections.Generic.IList<Note> notes = default(System.Collections.Generic.IList<Note>), System.Collections.Generic.IList<Note> requestNotes = default(System.Collections.Generic.IList<Note>), System.Collections.Generic.IList<AllowanceEntry> allowances = default(System.Collections.Generic.IList<AllowanceEntry>), System.Collections.Generic.IList<OvertimeEntry> overtimes = default(System.Collections.Generic.IList<OvertimeEntry>), System.Collections.Generic.IList<DutyAssignmentPayFlagAndCategory> payFlags = default(System.Collections.Generic.IList<DutyAssignmentPayFlagAndCategory>), string gradeOverride = default(string), bool? isSwapped = default(bool?), string rosterPatternName = default(string), ActivityDetailsLoopActivityDetails activityDetails = default(ActivityDetailsLoopActivityDetails), System.Collections.Generic.IList<Loop.Core.Roster.Models.Common.RestPeriod> restPeriods = default(System.Collections.Generic.IList<Loop.Core.Roster.Models.Common.RestPeriod>), decimal paValue = default(decimal), string callOutTypeName = default(string), int? callOutTypeId = default(int?), int postingId = default(int), bool? hasActiveSwapRequest = default(bool?))
        {
            AssignmentUnitShortName = assignmentUnitShortName;
            BankBookingReferenceNumber = bankBookingReferenceNumber;
            OwningUnitShortName = owningUnitShortName;
            // WorkTime and RestTime are nullable ints. Null means the service sent no value, which
            // is different from 0.
            WorkTime = workTime;
            RestTime = restTime;
            // PlannedStart and PlannedEnd are nullable DateTimes bound by Newtonsoft.Json's
            // default date handling, so their Kind depends on the offset in the payload.
            PlannedStart = plannedStart;
            PlannedEnd = plannedEnd;
            AssignmentNumber = assignmentNumber;
            IsDetached = isDetached;
            IsInCharge = isInCharge;
            FulfilmentType = fulfilmentType;
            TimesheetPayrolState = timesheetPayrolState;
            AssignmentConfimationState = assignmentConfimationState;
            UnitBankNote = unitBankNote;
            ChangedPostRosterApproval = changedPostRosterApproval;
            HasRequest = hasRequest;
            // CancelledOn stays null for duties that have not been cancelled.
            CancelledOn = cancelledOn;
            CancelReason = cancelReason;
            // LeadTime is a string, not a TimeSpan, and is kept in the service's own format.
            LeadTime = leadTime;
            DifferentFromHomeWard = differentFromHomeWard;
            IsPartOfBlock = isPartOfBlock;
            // LocationDetails and ActivityDetails are nested objects that stay null when the
            // payload omits them.
            LocationDetails = locationDetails;
            // Notes, RequestNotes, Allowances, Overtimes, PayFlags and RestPeriods are all null
            // unless supplied or present in the payload. Check for null before enumerating them.
            Notes = notes;
            RequestNotes = requestNotes;
            Allowances = allowances;
            Overtimes = overtimes;
            PayFlags = payFlags;
            GradeOverride = gradeOverride;
            IsSwapped = isSwapped;
            RosterPatternName = rosterPatternName;
            ActivityDetails = activityDetails;
            RestPeriods = restPeriods;
            // PAValue is a non-nullable decimal. An absent "paValues" key leaves it at 0, so a
            // zero cannot be told apart from a missing value. A JSON null makes Newtonsoft.Json
            // throw on deserialization.
            PAValue = paValue;
            // The constructor takes callOutTypeName before callOutTypeId, the reverse of the
            // assignment order. Use named arguments when calling it, because positional calls are
            // easy to misalign across 37 parameters.
            CallOutTypeID = callOutTypeId;
            CallOutTypeName = callOutTypeName;
            // postingId defaults to 0 rather than null, so a duty built without one still
            // serializes "postingId": 0.
            PostingId = postingId;
            HasActiveSwapRequest = hasActiveSwapRequest;
        }

        /// <summary>
        ///  Gets or sets assignment unit
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "assignmentUnitShortName")]
        public string AssignmentUnitShortName { get; set; }
        
        /// <summary>
        /// Gets or sets bank booking refno
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "bankBookingReferenceNumber")]
        public string BankBookingReferenceNumber { get; set; }

        /// <summary>
        ///  Gets or sets bank unit short name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        /// <summary>
        /// Gets or sets work time
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "workTime")]
        public int? WorkTime { get; set; }

        /// <summary>
        /// Gets or sets rest time
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "restTime")]
        public int? RestTime { get; set; }

        /// <summary>
        /// Gets or sets assignment number
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "assignmentNumber")]
        public string AssignmentNumber { get; set; }

        /// <summary>
        /// Gets or sets planned start date
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedStart")]
        public System.DateTime? PlannedStart { get; set; }

        /// <summary>
        /// Gets or sets planned end date
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedEnd")]
        public System.DateTime? PlannedEnd { get; set; }

        /// <summary>
        /// Gets or sets duty  type either home or any bank
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDetached")]
        public bool? IsDetached { get; set; }

        /// <summary>
        /// Gets or sets whether shift in charge
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isInCharge")]
        public bool? IsInCharge { get; set; }

        /// <summary>
        /// Gets or sets fulfilment type- either unconfirmed or provisionally confirmed
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fulfilmentType")]
        public string FulfilmentType { get; set; }

        /// <summary>
        /// Gets or sets timesheet payrollstate
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "timesheetPayrolState")]
        public string TimesheetPayrolState { get; set; }

        /// <summary>
        /// Gets or sets assignment confiriation state
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "assignmentConfimationState")]
        public string AssignmentConfimationState { get; set; }

        /// <summary>
        /// Gets or sets unit bank note
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "unitBankNote")]
        public string UnitBankNote { get; set; }

        /// <summary>
        /// Gets or sets  duty has been changed post roster approval
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "changedPostRosterApproval")]
        public bool? ChangedPostRosterApproval { get; set; }

        /// <summary>
        /// Gets or sets whether the person has raised any request.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasRequest")]
        public bool? HasRequest { get; set; }

        /// <summary>
        /// Gets or sets cancellation date if cancellation request has approved.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelledOn")]
        public System.DateTime? CancelledOn { get; set; }

        /// <summary>
        /// Gets or sets the reason for duty request
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelReason")]
        public string CancelReason { get; set; }

        /// <summary>
        /// Gets or sets lead time
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "leadTime")]
        public string LeadTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether different from home ward 
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "differentFromHomeWard")]
        public bool? DifferentFromHomeWard { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is part of block
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isPartOfBlock")]
        public bool? IsPartOfBlock { get; set; }

        /// <summary>
        /// Gets or sets location details
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "locationDetails")]
        public LocationDetails LocationDetails { get; set; }

        /// <summary>
        /// Gets or sets notes
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "notes")]
        public System.Collections.Generic.IList<Note> Notes { get; set; }

        /// <summary>
        ///  Gets or sets request notes
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "requestNotes")]
        public System.Collections.Generic.IList<Note> RequestNotes { get; set; }

        /// <summary>
        /// Gets or sets alloweance entries
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "allowances")]
        public System.Collections.Generic.IList<AllowanceEntry> Allowances { get; set; }

        /// <summary>
        /// Gets or sets overtime entries
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "overtimes")]
        public System.Collections.Generic.IList<OvertimeEntry> Overtimes { get; set; }

        /// <summary>
        /// Gets or sets pay flag entries
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "payFlags")]
        public System.Collections.Generic.IList<DutyAssignmentPayFlagAndCategory> PayFlags { get; set; }

        /// <summary>
        /// Gets or sets grade override
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "gradeOverride")]
        public string GradeOverride { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is swapped
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isSwapped")]
        public bool? IsSwapped { get; set; }

        /// <summary>
        /// Gets or sets roster pattern
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "rosterPatternName")]
        public string RosterPatternName { get; set; }

        /// <summary>
        /// Gets or sets activity details
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "activityDetails")]
        public ActivityDetailsLoopActivityDetails ActivityDetails { get; set; }
        
        /// <summary>
        /// Gets or sets rest periods
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "restPeriods")]
        public System.Collections.Generic.IList<Loop.Core.Roster.Models.Common.RestPeriod> RestPeriods { get; set; }

        /// <summary>
        /// Gets or sets Pa Value
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paValues")]
        public decimal PAValue { get; set; }

        /// <summary>
        /// Gets or sets Call out Type Identifier
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "callOutTypeId")]
        public int? CallOutTypeID { get; set; }

       
        /// <summary>
        /// Gets or sets Call out Type Name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "callOutTypeName")]
        public string CallOutTypeName { get; set; }

        /// <summary>
        /// Gets or sets PostingID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "postingId")]
        public int PostingId { get; set; }

        /// <summary>
        /// Gets or sets hasActiveSwapRequest
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasActiveSwapRequest")]
        public bool? HasActiveSwapRequest { get; set; }

    }

    /// <summary>
    /// Assigned people for a duty
    /// </summary>
    public partial class AssignedPeople
    {
        /// <summary>
        /// Initializes a new instance of the AssignedPeople class.
        /// </summary>
        public AssignedPeople()
        {
        }
        
        public AssignedPeople(System.Collections.Generic.IList<SolveZoAssignedPerson> solveZoAssignedPerson = default(System.Collections.Generic.IList<SolveZoAssignedPerson>))
        {
            this.SolveZoAssignedPerson = solveZoAssignedPerson;
        }

        /// <summary>
        /// The single key wraps the whole list. The service must send the array under
        /// "solveZoAssignedPerson", or the property stays null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAssignedPerson")]
        public System.Collections.Generic.IList<SolveZoAssignedPerson> SolveZoAssignedPerson { get; set; }
    }

    /// <summary>
    /// Person's assigned in roster for a duty
    /// </summary>
    public partial class AssignedPerson
    {
        /// <summary>
        /// Initializes a new instance of the AssignedPerson class.
        /// </summary>
        public AssignedPerson()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignedPerson class.
        /// </summary>
        public AssignedPerson(string personId = default(string), string firstName = default(string), string emailAddress = default(string), string contactNumber = default(string), string lastName = default(string))
        {
            // Any contact field the service omits stays null.
            PersonId = personId;
            FirstName = firstName;
            EmailAddress = emailAddress;
            ContactNumber = contactNumber;
            LastName = lastName;
        }

        /// <summary>
        /// PersonId is a string, not a number, so compare and key it as text.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "contactNumber")]
        public string ContactNumber { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

    }

    /// <summary>
    /// Person's assigned in roster for a duty
    /// </summary>
    public partial class AssignedPersonAssignedPersonV1
    {
        /// <summary>
        /// Initializes a new instance of the AssignedPersonAssignedPersonV1 class.
        /// </summary>
        public AssignedPersonAssignedPersonV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignedPersonAssignedPersonV1 class.
        /// </summary>
        public AssignedPersonAssignedPersonV1(string personId = default(string), string firstName = default(string), string emailAddress = default(string), string contactNumber = default(string), string lastName = default(string))
        {
            PersonId = personId;
            FirstName = firstName;
            EmailAddress = emailAddress;
            ContactNumber = contactNumber;
            LastName = lastName;
        }

        /// <summary>
        /// The JSON shape is identical to AssignedPerson, but the two are distinct types with no
        /// conversion between them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "contactNumber")]
        public string ContactNumber { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

    }

    /// <summary>
    /// Assigned duties for a person in roster
    /// </summary>
    public partial class Assignments
    {
        /// <summary>
        /// Initializes a new instance of the Assignments class.
        /// </summary>
        public Assignments()
        {
        }
        
        public Assignments(SolveZoLocationDutyAssignment solveZoLocationDutyAssignment = default(SolveZoLocationDutyAssignment))
        {
            this.SolveZoLocationDutyAssignment = solveZoLocationDutyAssignment;
        }

        /// <summary>
        /// Holds one SolveZoLocationDutyAssignment object, not a list, unlike the other assignment
        /// wrappers in this file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoLocationDutyAssignment")]
        public SolveZoLocationDutyAssignment SolveZoLocationDutyAssignment { get; set; }

    }
    
    /// <summary>
    /// Assigned duties for a person in roster
    /// </summary>
    public partial class AssignmentsNewsfeed
    {
        /// <summary>
        /// Initializes a new instance of the AssignmentsNewsfeed class.
        /// </summary>
        public AssignmentsNewsfeed()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignmentsNewsfeed class.
        /// </summary>
        public AssignmentsNewsfeed(System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData> solveZoAssignedDutyDetailsOData = default(System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData>))
        {
            this.SolveZoAssignedDutyDetailsOData = solveZoAssignedDutyDetailsOData;
        }

        /// <summary>
        /// The elements are SolveZoAssignedDutyDetailsOData. The V1 newsfeed reuses this key with a
        /// different element type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAssignedDutyDetailsOData")]
        public System.Collections.Generic.IList<SolveZoAssignedDutyDetailsOData> SolveZoAssignedDutyDetailsOData { get; set; }

    }
    
    /// <summary>
    /// Assigned duties for a person in roster
    /// </summary>
    public partial class AssignmentsNewsfeedAssignmentsNewsfeedV1
    {
        /// <summary>
        /// Initializes a new instance of the AssignmentsNewsfeedAssignmentsNewsfeedV1
        /// class.
        /// </summary>
        public AssignmentsNewsfeedAssignmentsNewsfeedV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssignmentsNewsfeedAssignmentsNewsfeedV1
        /// class.
        /// </summary>
        public AssignmentsNewsfeedAssignmentsNewsfeedV1(System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> solveZoAssignedDutyDetailsOData = default(System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1>))
        {
            this.SolveZoAssignedDutyDetailsOData = solveZoAssignedDutyDetailsOData;
        }

        /// <summary>
        /// Uses the same JSON key as AssignmentsNewsfeed, but its elements are the V1
        /// duty-assignment type. The two classes share a key but are not interchangeable, so
        /// deserialize with the one matching the endpoint version.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAssignedDutyDetailsOData")]
        public System.Collections.Generic.IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> SolveZoAssignedDutyDetailsOData { get; set; }
    }
    
    /// <summary>
    /// Availabilities of a person
    /// </summary>
    public partial class AvailabilitiesAvailabilitiesV1
    {
        /// <summary>
        /// Initializes a new instance of the AvailabilitiesAvailabilitiesV1 class.
        /// </summary>
        public AvailabilitiesAvailabilitiesV1()
        {
        }
        
        public AvailabilitiesAvailabilitiesV1(System.Collections.Generic.IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> solveZoAvailabilities = default(System.Collections.Generic.IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1>))
        {
            this.SolveZoAvailabilities = solveZoAvailabilities;
        }

        /// <summary>
        /// The element type is the V1 availability model. The list stays null when the key is
        /// absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAvailabilities")]
        public System.Collections.Generic.IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> SolveZoAvailabilities { get; set; }
    }
    
    /// <summary>
    /// AvailableVacantDutiesForDateODataResponseResponse
    /// </summary>
    public partial class AvailableVacantDutiesForDateODataResponseResponse
    {
        /// <summary>
        /// Initializes a new instance of the AvailableVacantDutiesForDateODataResponseResponse
        /// class.
        /// </summary>
        public AvailableVacantDutiesForDateODataResponseResponse()
        {
        }
        
        /// <summary>
        /// The vacant duties arrive wrapped in a customer result rather than the metadata/result
        /// envelope used by the BaseODataResponse types.
        /// </summary>
        public AvailableVacantDutiesForDateODataResponseResponse(CustomerResultResponseLoopVacantDuties responseObject = default(CustomerResultResponseLoopVacantDuties))
        {
            ResponseObject = responseObject;
        }

        /// <summary>
        /// Null when "responseObject" is absent from the payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopVacantDuties ResponseObject { get; set; }
    }
    
    /// <summary>
    /// Represents planned details
    /// </summary>
    public partial class BankDutyCost
    {
        /// <summary>
        /// Initializes a new instance of the BankDutyCost class.
        /// </summary>
        public BankDutyCost()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BankDutyCost class.
        /// </summary>
        public BankDutyCost(string totalDutyCost = default(string), string dutyRate = default(string), bool? hasDutyRate = default(bool?))
        {
            // All three values are optional. A BankDutyCost built with no arguments serializes its
            // cost fields as null.
            TotalDutyCost = totalDutyCost;
            DutyRate = dutyRate;
            HasDutyRate = hasDutyRate;
        }

        /// <summary>
        /// Costs and rates are carried as strings exactly as the service formats them. They are not
        /// parsed here, so any arithmetic needs an explicit, culture-aware conversion.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "totalDutyCost")]
        public string TotalDutyCost { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyRate")]
        public string DutyRate { get; set; }

        /// <summary>
        /// HasDutyRate is nullable. Treat null as unknown rather than false when deciding whether
        /// to show DutyRate.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasDutyRate")]
        public bool? HasDutyRate { get; set; }

    }
    
    /// <summary>
    /// BaseODataResponse&lt;ActivityDetails&gt;
    /// </summary>
    public partial class BaseODataResponseActivityDetails
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseActivityDetails class.
        /// </summary>
        public BaseODataResponseActivityDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseActivityDetails class.
        /// </summary>
        public BaseODataResponseActivityDetails(object metadata = default(object), ActivityDetails result = default(ActivityDetails))
        {
            // Every BaseODataResponse wrapper shares this metadata/result shape. Only the type of
            // Result differs, so a reader cannot tell the wrappers apart from the JSON alone.
            Metadata = metadata;
            Result = result;
        }

        /// <summary>
        /// Metadata is typed as object. Newtonsoft.Json fills it with a JToken (for example a
        /// JObject), not a typed model, so readers must inspect or convert it themselves.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public ActivityDetails Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;AlsoAssignedDutyAssignments&gt;
    /// </summary>
    public partial class BaseODataResponseAlsoAssignedDutyAssignments
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseAlsoAssignedDutyAssignments
        /// class.
        /// </summary>
        public BaseODataResponseAlsoAssignedDutyAssignments()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseAlsoAssignedDutyAssignments
        /// class.
        /// </summary>
        public BaseODataResponseAlsoAssignedDutyAssignments(object metadata = default(object), AlsoAssignedDutyAssignments result = default(AlsoAssignedDutyAssignments))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public AlsoAssignedDutyAssignments Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;AssignedDutyDetails&gt;
    /// </summary>
    public partial class BaseODataResponseAssignedDutyDetails
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseAssignedDutyDetails class.
        /// </summary>
        public BaseODataResponseAssignedDutyDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseAssignedDutyDetails class.
        /// </summary>
        public BaseODataResponseAssignedDutyDetails(object metadata = default(object), AssignedDutyDetails result = default(AssignedDutyDetails))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public AssignedDutyDetails Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;DutyRequestDetails&gt;
    /// </summary>
    public partial class BaseODataResponseDutyRequestDetails
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseDutyRequestDetails class.
        /// </summary>
        public BaseODataResponseDutyRequestDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseDutyRequestDetails class.
        /// </summary>
        public BaseODataResponseDutyRequestDetails(object metadata = default(object), DutyRequestDetails result = default(DutyRequestDetails))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public DutyRequestDetails Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;DutyRequests&gt;
    /// </summary>
    public partial class BaseODataResponseDutyRequests
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseDutyRequests class.
        /// </summary>
        public BaseODataResponseDutyRequests()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseDutyRequests class.
        /// </summary>
        public BaseODataResponseDutyRequests(object metadata = default(object), DutyRequests result = default(DutyRequests))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public DutyRequests Result { get; set; }
   }

    /// <summary>
    /// BaseODataResponse&lt;LeaveCalendar&gt;
    /// </summary>
    public partial class BaseODataResponseLeaveCalendar
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLeaveCalendar class.
        /// </summary>
        public BaseODataResponseLeaveCalendar()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLeaveCalendar class.
        /// </summary>
        public BaseODataResponseLeaveCalendar(object metadata = default(object), LeaveCalendar result = default(LeaveCalendar))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LeaveCalendar Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LocationRosterV1&gt;
    /// </summary>
    public partial class BaseODataResponseLocationRosterV1
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLocationRosterV1 class.
        /// </summary>
        public BaseODataResponseLocationRosterV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLocationRosterV1 class.
        /// </summary>
        public BaseODataResponseLocationRosterV1(object metadata = default(object), LocationRosterV1 result = default(LocationRosterV1))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LocationRosterV1 Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LocationView&gt;
    /// </summary>
    public partial class BaseODataResponseLocationView
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLocationView class.
        /// </summary>
        public BaseODataResponseLocationView()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLocationView class.
        /// </summary>
        public BaseODataResponseLocationView(object metadata = default(object), LocationView result = default(LocationView))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LocationView Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopAffectedDuties&gt;
    /// </summary>
    public partial class BaseODataResponseLoopAffectedDuties
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopAffectedDuties class.
        /// </summary>
        public BaseODataResponseLoopAffectedDuties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopAffectedDuties class.
        /// </summary>
        public BaseODataResponseLoopAffectedDuties(object metadata = default(object), LoopAffectedDuties result = default(LoopAffectedDuties))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopAffectedDuties Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopBankDuties&gt;
    /// </summary>
    public partial class BaseODataResponseLoopBankDuties
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopBankDuties class.
        /// </summary>
        public BaseODataResponseLoopBankDuties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopBankDuties class.
        /// </summary>
        public BaseODataResponseLoopBankDuties(object metadata = default(object), LoopBankDuties result = default(LoopBankDuties))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopBankDuties Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopDutyRequests&gt;
    /// </summary>
    public partial class BaseODataResponseLoopDutyRequests
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopDutyRequests class.
        /// </summary>
        public BaseODataResponseLoopDutyRequests()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopDutyRequests class.
        /// </summary>
        public BaseODataResponseLoopDutyRequests(object metadata = default(object), LoopDutyRequests result = default(LoopDutyRequests))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopDutyRequests Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopEntitlementDetails&gt;
    /// </summary>
    public partial class BaseODataResponseLoopEntitlementDetails
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopEntitlementDetails
        /// class.
        /// </summary>
        public BaseODataResponseLoopEntitlementDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopEntitlementDetails
        /// class.
        /// </summary>
        public BaseODataResponseLoopEntitlementDetails(object metadata = default(object), LoopEntitlementDetails result = default(LoopEntitlementDetails))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopEntitlementDetails Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopEntitlements&gt;
    /// </summary>
    public partial class BaseODataResponseLoopEntitlements
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopEntitlements class.
        /// </summary>
        public BaseODataResponseLoopEntitlements()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopEntitlements class.
        /// </summary>
        public BaseODataResponseLoopEntitlements(object metadata = default(object), LoopEntitlements result = default(LoopEntitlements))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopEntitlements Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopNonEffectivePeriods&gt;
    /// </summary>
    public partial class BaseODataResponseLoopNonEffectivePeriods
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopNonEffectivePeriods
        /// class.
        /// </summary>
        public BaseODataResponseLoopNonEffectivePeriods()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopNonEffectivePeriods
        /// class.
        /// </summary>
        public BaseODataResponseLoopNonEffectivePeriods(object metadata = default(object), LoopNonEffectivePeriods result = default(LoopNonEffectivePeriods))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopNonEffectivePeriods Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopNonEffectiveReasons&gt;
    /// </summary>
    public partial class BaseODataResponseLoopNonEffectiveReasons
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopNonEffectiveReasons
        /// class.
        /// </summary>
        public BaseODataResponseLoopNonEffectiveReasons()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopNonEffectiveReasons
        /// class.
        /// </summary>
        public BaseODataResponseLoopNonEffectiveReasons(object metadata = default(object), LoopNonEffectiveReasons result = default(LoopNonEffectiveReasons))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopNonEffectiveReasons Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopOnCallDutyAssignmentCallouts&gt;
    /// </summary>
    public partial class BaseODataResponseLoopOnCallDutyAssignmentCallouts
    {
        /// <summary>
        /// Initializes a new instance of the
        /// BaseODataResponseLoopOnCallDutyAssignmentCallouts class.
        /// </summary>
        public BaseODataResponseLoopOnCallDutyAssignmentCallouts()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// BaseODataResponseLoopOnCallDutyAssignmentCallouts class.
        /// </summary>
        public BaseODataResponseLoopOnCallDutyAssignmentCallouts(object metadata = default(object), LoopOnCallDutyAssignmentCallouts result = default(LoopOnCallDutyAssignmentCallouts))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopOnCallDutyAssignmentCallouts Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopOpenRosterInfoForPerson&gt;
    /// </summary>
    public partial class BaseODataResponseLoopOpenRosterInfoForPerson
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopOpenRosterInfoForPerson
        /// class.
        /// </summary>
        public BaseODataResponseLoopOpenRosterInfoForPerson()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopOpenRosterInfoForPerson
        /// class.
        /// </summary>
        public BaseODataResponseLoopOpenRosterInfoForPerson(object metadata = default(object), LoopOpenRosterInfoForPerson result = default(LoopOpenRosterInfoForPerson))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopOpenRosterInfoForPerson Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopOtherStaffDuties&gt;
    /// </summary>
    public partial class BaseODataResponseLoopOtherStaffDuties
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopOtherStaffDuties class.
        /// </summary>
        public BaseODataResponseLoopOtherStaffDuties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopOtherStaffDuties class.
        /// </summary>
        public BaseODataResponseLoopOtherStaffDuties(object metadata = default(object), LoopOtherStaffDuties result = default(LoopOtherStaffDuties))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopOtherStaffDuties Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopPersonAttendanceEvent&gt;
    /// </summary>
    public partial class BaseODataResponseLoopPersonAttendanceEvent
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopPersonAttendanceEvent
        /// class.
        /// </summary>
        public BaseODataResponseLoopPersonAttendanceEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopPersonAttendanceEvent
        /// class.
        /// </summary>
        public BaseODataResponseLoopPersonAttendanceEvent(object metadata = default(object), LoopPersonAttendanceEvent result = default(LoopPersonAttendanceEvent))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopPersonAttendanceEvent Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopPersonOnCallDuties&gt;
    /// </summary>
    public partial class BaseODataResponseLoopPersonOnCallDuties
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopPersonOnCallDuties class.
        /// </summary>
        public BaseODataResponseLoopPersonOnCallDuties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopPersonOnCallDuties class.
        /// </summary>
        public BaseODataResponseLoopPersonOnCallDuties(object metadata = default(object), LoopPersonOnCallDuties result = default(LoopPersonOnCallDuties))
        {
            Metadata = metadata;
            Result = result;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopPersonOnCallDuties Result { get; set; }

    }

    /// <summary>
    /// BaseODataResponse&lt;LoopRoster&gt;
    /// </summary>
    public partial class BaseODataResponseLoopRoster
    {
        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopRoster class.
        /// </summary>
        public BaseODataResponseLoopRoster()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseODataResponseLoopRoster class.
        /// </summary>
        public BaseODataResponseLoopRoster(object metadata = default(object), LoopRosterOData result = default(LoopRosterOData))
        {
            // The result parameter is a LoopRosterOData, so a LoopRoster instance cannot be passed
            // here.
            Metadata = metadata;
            Result = result;
        }

        /// <summary>
        /// The "result" payload here binds to LoopRosterOData, not a type named LoopRoster as the
        /// class name suggests.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public LoopRosterOData Result { get; set; }

    }
}
