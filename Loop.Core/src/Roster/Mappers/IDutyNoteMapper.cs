/*
 * Declares a mapper that turns notes from several source shapes, including plain strings, into
 * lists of the DutyNote model. Which overload runs depends on the declared element type of the
 * list passed in.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Duties;
using System.Collections.Generic;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers
{
    /// <summary>
    /// The overload taking two lists combines duty notes with request duty notes into one list.
    /// </summary>
    public interface IDutyNoteMapper
    {
        /// <summary>
        /// IList&lt;T&gt; is invariant, so a list declared with DutyNoteText elements binds to the
        /// later overload, not this one, and a bare null argument is ambiguous.
        /// </summary>
        List<DutyNote> MapDutyNotes(IList<DutyNoteTextDutyNoteTextV1> dutyNotes);

        List<DutyNote> MapDutyNotes(IList<DutyNoteDutyNoteV1> dutyNotes);

        List<DutyNote> MapDutyNotes(IList<Note> dutyNotes);

        List<DutyNote> MapDutyNotes(IList<NonEffectiveNoteV1> nonEffectiveNotes);

        List<DutyNote> MapDutyNotes(IList<NonEffNoteV1> nonEffectiveNotes);

        List<DutyNote> MapDutyNotes(IList<DutyNoteText> dutyNotes);

        List<DutyNote> MapDutyNotes(IList<Note> dutyNotes, IList<Note> requestDutyNotes);

        List<DutyNote> MapDutyNotes(IList<string> dutyNotes);

        List<DutyNote> MapDutyNotes(IList<NoteEntry> dutyNotes);
    }
}
