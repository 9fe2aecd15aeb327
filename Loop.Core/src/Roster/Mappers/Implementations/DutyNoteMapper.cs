/*
 * Converts several service note shapes (duty notes, non-effective notes, plain strings and note
 * entries) into the one DutyNote model. Each overload projects the list element by element: it
 * copies the text, takes the author from DisplayUser or CreatedBy depending on the source, and
 * formats the creation time as "dd MMM yyyy HH:mm" (two-digit day, abbreviated month name in the
 * current culture, four-digit year, 24-hour time). Shapes that hold Created as a string are parsed
 * first; the others are formatted directly. The overloads share no state, so they can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Duties;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    /// <summary>
    /// Each overload turns one service note shape into DutyNote. A null list gives an empty list,
    /// never null.
    /// </summary>
    public class DutyNoteMapper : IDutyNoteMapper
    {
        public List<DutyNote> MapDutyNotes(IList<DutyNoteTextDutyNoteTextV1> dutyNotes)
        {
            // DateTime.Parse uses the current culture and throws on a null or unreadable Created
            // value, so one bad note fails the whole list.
            return dutyNotes?
                    .Select(x => new DutyNote
                    {
                        Text = x?.Text,
                        DisplayUser = x?.DisplayUser,
                        Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm")
                    })
                    .ToList() ??
                new List<DutyNote>();
        }

        /// <summary>
        /// Same parsing as the first overload, but the author comes from CreatedBy instead of
        /// DisplayUser.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<DutyNoteDutyNoteV1> dutyNotes)
        {
            return dutyNotes?.Select(x => new DutyNote
            {
                Text = x?.Text,
                DisplayUser = x?.CreatedBy,
                Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm")
            }).ToList() ?? new List<DutyNote>();
        }

        /// <summary>
        /// Created is formatted without parsing, so a null Created gives a null Created string
        /// instead of an exception. This is the only overload that sorts its result, ordering by
        /// DateCreated after mapping.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<Note> dutyNotes)
        {
            return dutyNotes?.Select(x => new DutyNote
            {
                Text = x?.Text,
                DisplayUser = x?.CreatedBy,
                Created = x?.Created?.ToString("dd MMM yyyy HH:mm")
            })
            .OrderBy(x=> x.DateCreated)
            .ToList() ??
               new List<DutyNote>();
        }

        /// <summary>
        /// Maps a non-effective note shape the same way as the overload below; a null or unreadable
        /// Created string throws here as well.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<NonEffectiveNoteV1> nonEffectiveNotes)
        {
            return nonEffectiveNotes?
                    .Select(x => new DutyNote
                    {
                        Text = x?.Text,
                        DisplayUser = x?.CreatedBy,
                        Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm")
                    })
                    .ToList() ??
                new List<DutyNote>();
        }

        /// <summary>
        /// Same mapping as the overload above, applied to a second non-effective note shape.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<NonEffNoteV1> nonEffectiveNotes)
        {
            return nonEffectiveNotes?
                    .Select(x => new DutyNote
                    {
                        Text = x?.Text,
                        DisplayUser = x?.CreatedBy,
                        Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm")
                    })
                    .ToList() ??
                new List<DutyNote>();
        }

        /// <summary>
        /// Same mapping as the first overload, including its use of DisplayUser as the author,
        /// applied to another text note shape.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<DutyNoteText> dutyNotes)
        {
            return dutyNotes?
                    .Select(x => new DutyNote
                    {
                        Text = x?.Text,
                        DisplayUser = x?.DisplayUser,
                        Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm")
                    })
                    .ToList() ??
                new List<DutyNote>();
        }

        public List<DutyNote> MapDutyNotes(IList<Note> dutyNotes, IList<Note> requestDutyNotes)
        {
            // Duty notes come first and request notes follow. A null dutyNotes gives an empty
            // result even when request notes exist.
            var mergedNotes = dutyNotes?.Concat(requestDutyNotes ?? new List<Note>());

            // The merged list is not sorted, unlike the single-list Note overload, so notes keep
            // their input order with duty notes first.
            return mergedNotes?.Select(x => new DutyNote
            {
                Text = x?.Text,
                DisplayUser = x?.CreatedBy,
                Created = x?.Created?.ToString("dd MMM yyyy HH:mm")
            }).ToList() ?? new List<DutyNote>();
        }

        /// <summary>
        /// Plain strings become text-only notes with no user or creation date.
        /// </summary>
        public List<DutyNote> MapDutyNotes(IList<string> dutyNotes)
        {
            // A null entry in the list becomes a note whose Text is null, not a skipped item.
            return dutyNotes?.Select(x => new DutyNote
            {
                Text = x
            }).ToList() ?? new List<DutyNote>();
        }

        public List<DutyNote> MapDutyNotes(IList<NoteEntry> dutyNotes)
        {
            // The On value is formatted directly, so no string parsing happens here.
            return dutyNotes?
                    .Select(x => new DutyNote
                    {
                        Text = x.Text,
                        DisplayUser = x?.CreatedBy,
                        Created = x?.On.ToString("dd MMM yyyy HH:mm")
                    })
                    .ToList() ??
                new List<DutyNote>();
        }
    }
}
