/*
 * Plain Json.NET data classes for duty notes and duty references, with no logic beyond assigning
 * properties. Note entries hold text, a created string and an author or display user, and they sit
 * in list wrappers whose key names a single entry. A body therefore reads like
 * {"dutyNotes":{"dutyNote":[{"text":..,"created":..,"createdBy":..}]}}.
 * DutyNotesInfoDutyNotesInfoV1 pairs such a wrapper with request notes, and
 * DutyReferencesDutyReferencesV1 bundles seven references to other records. Each class has an
 * empty constructor for the serializer and an all-optional one for code, and every property starts
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Has the same three keys as DutyNoteDutyNoteV1, but the two are separate types, so a value of
    /// one cannot be assigned to the other without copying its fields.
    /// </summary>
    public class DutyNote
    {
        public DutyNote() { }

        /// <summary>
        /// Every parameter is optional, yet new DutyNote() still binds to the parameterless
        /// constructor, because C# prefers the overload that needs no default arguments. Either way
        /// all three fields end up null.
        /// </summary>
        public DutyNote(string text = null, string created = null, string createdBy = null)
        {
            Text = text;
            Created = created;
            CreatedBy = createdBy;
        }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        /// <summary>
        /// Created is kept as a plain string, and nothing in this class parses or checks it as a
        /// date.
        /// </summary>
        [JsonProperty(PropertyName = "created")]
        public string Created { get; set; }

        [JsonProperty(PropertyName = "createdBy")]
        public string CreatedBy { get; set; }
    }

    public class DutyNoteDutyNoteV1
    {
        public DutyNoteDutyNoteV1() { }

        public DutyNoteDutyNoteV1(string text = null, string created = null, string createdBy = null)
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

    /// <summary>
    /// Either half may be null. A body carrying only "dutyNotes" leaves RequestNotes null, so
    /// callers must check both before reading the inner lists.
    /// </summary>
    public class DutyNotesInfoDutyNotesInfoV1
    {
        public DutyNotesInfoDutyNotesInfoV1() { }

        public DutyNotesInfoDutyNotesInfoV1(DutyNotesDutyNotesV1 dutyNotes = null, RequestNotesRequestNotesV1 requestNotes = null)
        {
            DutyNotes = dutyNotes;
            RequestNotes = requestNotes;
        }

        [JsonProperty(PropertyName = "dutyNotes")]
        public DutyNotesDutyNotesV1 DutyNotes { get; set; }

        [JsonProperty(PropertyName = "requestNotes")]
        public RequestNotesRequestNotesV1 RequestNotes { get; set; }
    }

    public class DutyNotes
    {
        public DutyNotes() { }

        public DutyNotes(IList<DutyNote> dutyNote = null)
        {
            DutyNote = dutyNote;
        }

        /// <summary>
        /// The key is singular but holds the whole array, so "dutyNote":[{...},{...}] gives a
        /// two-item list. An absent key leaves the list null, not empty.
        /// </summary>
        [JsonProperty(PropertyName = "dutyNote")]
        public IList<DutyNote> DutyNote { get; set; }
    }

    public class DutyNotesDutyNotesV1
    {
        public DutyNotesDutyNotesV1() { }

        public DutyNotesDutyNotesV1(IList<DutyNoteDutyNoteV1> dutyNote = null)
        {
            DutyNote = dutyNote;
        }

        [JsonProperty(PropertyName = "dutyNote")]
        public IList<DutyNoteDutyNoteV1> DutyNote { get; set; }
    }

    /// <summary>
    /// Differs from DutyNotes in the shape of each entry: a DutyNoteText carries displayUser where
    /// a DutyNote carries createdBy.
    /// </summary>
    public class DutyNotesText
    {
        public DutyNotesText() { }

        public DutyNotesText(IList<DutyNoteText> dutyNoteText = null)
        {
            DutyNoteText = dutyNoteText;
        }

        [JsonProperty(PropertyName = "dutyNoteText")]
        public IList<DutyNoteText> DutyNoteText { get; set; }
    }

    public class DutyNotesTextDutyNotesTextV1
    {
        public DutyNotesTextDutyNotesTextV1() { }

        public DutyNotesTextDutyNotesTextV1(IList<DutyNoteTextDutyNoteTextV1> dutyNoteText = null)
        {
            DutyNoteText = dutyNoteText;
        }

        [JsonProperty(PropertyName = "dutyNoteText")]
        public IList<DutyNoteTextDutyNoteTextV1> DutyNoteText { get; set; }
    }

    /// <summary>
    /// Unlike DutyNotesTextDutyNotesTextV1, the "dutyNoteText" key here holds a single object, not
    /// a list. Json.NET throws if the JSON supplies an array for it, so the two wrappers are not
    /// interchangeable.
    /// </summary>
    public class DutyNotesTextLeavesV1
    {
        public DutyNotesTextLeavesV1() { }

        public DutyNotesTextLeavesV1(DutyNoteTextLeavesV1 dutyNoteText = null)
        {
            DutyNoteText = dutyNoteText;
        }

        [JsonProperty(PropertyName = "dutyNoteText")]
        public DutyNoteTextLeavesV1 DutyNoteText { get; set; }
    }

    /// <summary>
    /// Entries of this shape are also what DutyRequestDetails.Notes holds.
    /// </summary>
    public class DutyNoteText
    {
        public DutyNoteText() { }

        public DutyNoteText(string text = null, string displayUser = null, string created = null)
        {
            Text = text;
            DisplayUser = displayUser;
            Created = created;
        }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "displayUser")]
        public string DisplayUser { get; set; }

        [JsonProperty(PropertyName = "created")]
        public string Created { get; set; }
    }

    public class DutyNoteTextDutyNoteTextV1
    {
        public DutyNoteTextDutyNoteTextV1() { }

        public DutyNoteTextDutyNoteTextV1(string text = null, string displayUser = null, string created = null)
        {
            Text = text;
            DisplayUser = displayUser;
            Created = created;
        }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "displayUser")]
        public string DisplayUser { get; set; }

        [JsonProperty(PropertyName = "created")]
        public string Created { get; set; }
    }

    /// <summary>
    /// Has the same fields and keys as DutyNoteText, but is its own type, used by the single-object
    /// wrapper DutyNotesTextLeavesV1.
    /// </summary>
    public class DutyNoteTextLeavesV1
    {
        public DutyNoteTextLeavesV1() { }

        public DutyNoteTextLeavesV1(string text = null, string displayUser = null, string created = null)
        {
            Text = text;
            DisplayUser = displayUser;
            Created = created;
        }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "displayUser")]
        public string DisplayUser { get; set; }

        [JsonProperty(PropertyName = "created")]
        public string Created { get; set; }
    }

    /// <summary>
    /// Holds seven independent references. Any subset may be present, and each missing one stays
    /// null.
    /// </summary>
    public class DutyReferencesDutyReferencesV1
    {
        public DutyReferencesDutyReferencesV1() { }

        public DutyReferencesDutyReferencesV1(PostingPostingV1 posting = null, GradeGradeV1 gradeRef = null, OwningUnitOwningUnitV1 owningUnitRef = null, ShiftShiftV1 shift = null, HoursAssignmentHoursAssignmentV1 hoursAssignment = null, DutyAssignmentDutyAssignmentV1 dutyAssignment = null, LocationLocationV1 location = null)
        {
            Posting = posting;
            GradeRef = gradeRef;
            OwningUnitRef = owningUnitRef;
            Shift = shift;
            HoursAssignment = hoursAssignment;
            DutyAssignment = dutyAssignment;
            Location = location;
        }

        [JsonProperty(PropertyName = "posting")]
        public PostingPostingV1 Posting { get; set; }

        /// <summary>
        /// The JSON key keeps the "Ref" suffix and is fixed by this string, so renaming the C#
        /// property leaves the wire format unchanged, while editing the string changes it.
        /// </summary>
        [JsonProperty(PropertyName = "gradeRef")]
        public GradeGradeV1 GradeRef { get; set; }

        [JsonProperty(PropertyName = "owningUnitRef")]
        public OwningUnitOwningUnitV1 OwningUnitRef { get; set; }

        [JsonProperty(PropertyName = "shift")]
        public ShiftShiftV1 Shift { get; set; }

        [JsonProperty(PropertyName = "hoursAssignment")]
        public HoursAssignmentHoursAssignmentV1 HoursAssignment { get; set; }

        [JsonProperty(PropertyName = "dutyAssignment")]
        public DutyAssignmentDutyAssignmentV1 DutyAssignment { get; set; }

        [JsonProperty(PropertyName = "location")]
        public LocationLocationV1 Location { get; set; }
    }
}
