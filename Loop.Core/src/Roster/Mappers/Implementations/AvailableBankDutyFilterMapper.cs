/*
 * Turns bank duty filter settings into the DutiesFilter query object. Every setting is read
 * through null-conditional access, so a null settings object or an unset section leaves the
 * matching filter field null; grade types are the exception and become an empty list. Private
 * helpers build the shift time window, the entity references and the single contains-text matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Enum;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using TimeSpan = System.TimeSpan;

namespace Loop.Core.Roster.Mappers.Implementations 
{
    public class AvailableBankDutyFilterMapper : IAvailableBankDutyFilterMapper
    {
        public DutiesFilter MapFilterSettings(BankDutyFilterSettings filterSettings)
        {
            // Selected shift type ids are converted to int and replaced by the matching
            // SolveZoShiftType member name; an id that matches no member adds a null name to the
            // list. Yes/no/either choices are sent as their enum names.
            var filter = new DutiesFilter
            {
                FromProperty = filterSettings?.StartDate,
                To = filterSettings?.EndDate,
                ShiftTypes = filterSettings?.ShiftType?.GetSelectedOptions()
                    ?.Select(x => Enum.GetName(typeof(SolveZoODataEnums.SolveZoShiftType), Convert.ToInt32(x.Id)))
                    .ToList(),
                UnitsMatching =
                    MapTextMatchesFromQuery(filterSettings?.Unit?.SearchQuery?.Trim(), MatchType.Contains),
                SitesMatching =
                    MapTextMatchesFromQuery(filterSettings?.Site?.SearchQuery?.Trim(), MatchType.Contains),
                GradesMatching =
                    MapTextMatchesFromQuery(filterSettings?.ShiftGrade?.SearchQuery?.Trim(), MatchType.Contains),
                SpecificGradeTypes = MapEntityReference(filterSettings?.GradeType?.GetSelectedOptions()
                    ?.Select(x => x.Id)),
                InterestExpressed = filterSettings?.DutiesWithInterestExpressed?.GetYesNoEitherOption().ToString(),
                IsPreferred = filterSettings?.PreferredPerson?.GetYesEitherOption().ToString(),
                WithBlocks = filterSettings?.BlockDuties?.GetYesNoEitherOption().ToString(),
                StartTime = MapTimeRange(filterSettings?.ShiftTimeOption?.ShiftStartTime ?? new TimeSpan(),
                    filterSettings?.ShiftTimeOption?.ShiftEndTime ?? new TimeSpan())
            };

            return filter;
        }

        /// <summary>
        /// Anchors both times on today and moves the end to the next day when it falls before the
        /// start, so 22:00 to 06:00 becomes today 22:00 to tomorrow 06:00. Unset times arrive as
        /// midnight, which gives a zero-length range at today's start.
        /// </summary>
        private static TimeRange MapTimeRange(TimeSpan startTime, TimeSpan endTime)
        {
            var startDateTime = DateTime.Today.Date.Add(startTime);
            var endDateTime = DateTime.Today.Date.Add(endTime);

            if (endDateTime < startDateTime)
            {
                endDateTime = endDateTime.AddDays(1);
            }

            var timeRange = new TimeRange
            {
                FromProperty = startDateTime,
                To = endDateTime
            };

            return timeRange;
        }

        private static List<EntityReference> MapEntityReference(IEnumerable<string> items)
        {
            var entityReferences = items?.Select(item => new EntityReference { Id = item }).ToList() ??
                                   new List<EntityReference>();

            return entityReferences;
        }

        private static TextMatches MapTextMatchesFromQuery(string query,
            MatchType matchType)
        {
            // A blank or whitespace query means no constraint and yields null. Otherwise a single
            // match is wrapped with And set to false, and the match type is sent as its enum name,
            // such as Contains.
            return string.IsNullOrWhiteSpace(query) ? null : new TextMatches
            {
                And = false,
                Matches = new List<TextMatch>
                {
                    new TextMatch
                    {
                        Type = matchType.ToString(),
                        Text = query
                    }
                }
            };
        }
    }
}
