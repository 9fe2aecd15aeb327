/*
 * Converts swap DTOs from the roster data layer into UI models: basket lists, basket details with
 * their duty assignments and notes, candidate search summaries, rule assessments, filter option
 * lists and org-unit swap date limits. The public Map methods are the entry points. MapSwapBaskets
 * returns an empty collection for null input, and the other Map methods return null for a null
 * top-level DTO. Each duty assignment goes through MapSwapDutyAssignmentDto, which formats times
 * and duration, maps location and responsibilities, and then calls SetSwapDutyIcons to derive icon
 * keys from the copied flags. The only shared state is the two injected services, so the public
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Framework.Core.Common;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
    /// <summary>
    /// Holds no per-call state, so one instance can map any number of payloads, and calls do not
    /// affect each other.
    /// </summary>
    public class SwapMapper : ISwapMapper
    {
        /// <summary>
        /// Used only by SetSwapDutyIcons to turn a DutyIcon value into the IconKey shown in the UI.
        /// </summary>
        private readonly IRosterIconMapper _iconMapper;
        /// <summary>
        /// Supplies the hour and minute suffixes for durations and the "Any" and "NoTeam" filter
        /// labels.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// The services are stored without null checks, so a missing service only fails when a
        /// method first uses it.
        /// </summary>
        public SwapMapper(IRosterIconMapper iconMapper, ILocalizationService localizationService)
        {
            _iconMapper = iconMapper;
            _localizationService = localizationService;
        }

        public ObservableCollection<SwapBasket> MapSwapBaskets(IEnumerable<SwapBasketDto> swapBasketsDto)
        {
            // Baskets are shown oldest request first; a null input yields an empty collection
            // rather than null.
            var swaps = swapBasketsDto?
                .OrderBy(basket => basket.RequestedAt)
                .Select(MapBasket)
                .ToList();

            // The ?. chain yields null only when the input itself is null, which is why that case
            // is handled separately.
            return swaps == null ? new ObservableCollection<SwapBasket>() : new ObservableCollection<SwapBasket>(swaps);
        }

        private SwapBasket MapBasket(SwapBasketDto basketDto)
        {
            // A null entry in the input stays as a null item in the resulting collection.
            if (basketDto == null)
            {
                return null;
            }

            // The two starts cross over. A basket that carries only candidate fields gets its
            // CandidateReplacementStart as the original start and its CandidateOriginalStart as
            // the replacement start. Duty-swap fields win whenever they are present. A missing
            // photo gives a null PersonPhoto.
            var swap = new SwapBasket
            {
                ID = basketDto.SwapBasketID,
                Status = basketDto.SwapBasketStatus,
                RequestedAt = basketDto.RequestedAt,
                PersonName = basketDto.PersonName,
                PersonPhoto = basketDto.PersonPhoto?.PhotoData,
                OriginalDutyAssignmentStart = basketDto.DutySwapOriginalStart ?? basketDto.CandidateReplacementStart,
                ReplacementDutyAssignmentStart = basketDto.CandidateOriginalStart ?? basketDto.DutySwapReplacementStart
            };

            return swap;
        }

        /// <summary>
        /// Returns null when the wrapper or its inner details are null. swapCandidateId is copied
        /// through unchanged, and isReceiving only changes whose name, photo and grade are shown.
        /// </summary>
        public SwapBasketDetails MapSwapBasketDetails(SwapBasketDetailsDto swapBasketDetailsDto, int? swapCandidateId = null, bool isReceiving = false)
        {
            if (swapBasketDetailsDto?.SwapBasketDetails == null)
            {
                return null;
            }

            // A null notes list becomes an empty list, so Notes is never null on the result.
            var notes = swapBasketDetailsDto.SwapBasketDetails.Notes != null
                ? MapSwapNotes(swapBasketDetailsDto.SwapBasketDetails.Notes.ToList())
                : new List<SwapNote>();

            // When receiving, the other person is taken from the duty-swap assignments, otherwise
            // from the candidate assignments; the original assignment is preferred and the
            // replacement is the fallback.
            var dutyAssignmentWithPerson = GetDutyAssignmentWithPerson(swapBasketDetailsDto.SwapBasketDetails, isReceiving);
            // The original and replacement assignments use the same crossed fallbacks as
            // MapBasket. The lock versions are copied unchanged. If no assignment was found for
            // the person, the name, photo and grade are left null.
            var swapBasketDetails = new SwapBasketDetails
            {
                SwapBasketId = swapBasketDetailsDto.SwapBasketDetails.SwapBasketID,
                PersonName = dutyAssignmentWithPerson?.PersonName,
                PersonPhoto = dutyAssignmentWithPerson?.PersonPhoto?.PhotoData,
                PersonGrade = dutyAssignmentWithPerson?.PersonGrade,
                SwapRecipientId = swapBasketDetailsDto.SwapBasketDetails.SwapRecipientID,
                OriginalDutyAssignment = MapSwapDutyAssignmentDto(swapBasketDetailsDto.SwapBasketDetails.DutySwapOriginalDutyAssignment ?? swapBasketDetailsDto.SwapBasketDetails.CandidateReplacementDutyAssignment),
                ReplacementDutyAssignment = MapSwapDutyAssignmentDto(swapBasketDetailsDto.SwapBasketDetails.CandidateOriginalDutyAssignment ?? swapBasketDetailsDto.SwapBasketDetails.DutySwapReplacementDutyAssignment),
                SwapBasketLockVersion = swapBasketDetailsDto.SwapBasketDetails.SwapBasketLockVersion,
                SwapRecipientLockVersion = swapBasketDetailsDto.SwapBasketDetails.SwapRecipientLockVersion,
                SwapCandidateId = swapCandidateId,
                Notes = new ObservableRangeCollection<SwapNote>(notes)
            };
            return swapBasketDetails;
        }

        /// <summary>
        /// The caller has already checked that the info object is not null. If both candidate
        /// fields for the chosen side are null, the result is null.
        /// </summary>
        private SwapDutyAssignmentDto GetDutyAssignmentWithPerson(SwapBasketDetailsInfoDto swapBasketDetailsInfoDto, bool isReceiving = false)
        {
            return isReceiving
                ? swapBasketDetailsInfoDto.DutySwapOriginalDutyAssignment ?? swapBasketDetailsInfoDto.DutySwapReplacementDutyAssignment
                : swapBasketDetailsInfoDto.CandidateOriginalDutyAssignment ?? swapBasketDetailsInfoDto.CandidateReplacementDutyAssignment;
        }

        /// <summary>
        /// Created is parsed with DateTime.Parse in the current culture and rewritten as "dd MMM
        /// yyyy HH:mm", where the month abbreviation also follows the current culture. A null or
        /// unparseable Created value makes Parse throw, so that note fails the whole details
        /// mapping rather than being skipped.
        /// </summary>
        private List<SwapNote> MapSwapNotes(IList<NonEffNoteV1> swapNotes)
        {
            return swapNotes?.Select(x => new SwapNote
            {
                Text = x?.Text,
                CreatedBy = x?.CreatedBy,
                Created = DateTime.Parse(x?.Created).ToString("dd MMM yyyy HH:mm"),
            }).ToList() ?? new List<SwapNote>();
        }

        private SwapDutyAssignment MapSwapDutyAssignmentDto(SwapDutyAssignmentDto swapDutyAssignmentDto)
        {
            if (swapDutyAssignmentDto == null)
            {
                return null;
            }

            var shiftDuration = swapDutyAssignmentDto.ShiftDuration > 0
                ? TimeSpan.FromMinutes(swapDutyAssignmentDto.ShiftDuration.Value)
                : (TimeSpan?)null;

            // A positive minute count renders as whole hours plus remainder minutes, so 125
            // minutes gives "2" + HoursAbbreviation + " 5" + MinutesShort; TotalHours is truncated
            // by the int cast, and null, zero or negative counts give "00:00".
            var duration = shiftDuration is null
                ? "00:00"
                : $"{(int)shiftDuration.Value.TotalHours}{_localizationService.Translate("HoursAbbreviation")} {shiftDuration.Value.Minutes}{_localizationService.Translate("MinutesShort")}";

            // When ActualStart or ActualEnd is missing, the DateTime property gets
            // default(DateTime), while StartTime or EndTime stays null. This lets display code
            // tell a missing time from midnight. Competences is copied into a new list, so the
            // model does not share the DTO's list instance.
            var swapDutyAssignment = new SwapDutyAssignment
            {
                ResourceRequirementType = swapDutyAssignmentDto.ResourceRequirementType,
                ShiftType = swapDutyAssignmentDto.ShiftType,
                ActualStart = swapDutyAssignmentDto.ActualStart ?? new DateTime(),
                ActualEnd = swapDutyAssignmentDto.ActualEnd ?? new DateTime(),
                ShiftShortName = swapDutyAssignmentDto.ShiftShortName,
                ShiftName = swapDutyAssignmentDto.ShiftName,
                LocationDetails = MapLocationDetails(swapDutyAssignmentDto.LocationDetails),
                StartTime = swapDutyAssignmentDto.ActualStart?.ToString("HH:mm"),
                EndTime = swapDutyAssignmentDto.ActualEnd?.ToString("HH:mm"),
                ShiftDuration = duration,
                HasPayFlags = swapDutyAssignmentDto.HasPayFlags,
                InCharge = swapDutyAssignmentDto.IsInCharge,
                HasAdjustedTimes = swapDutyAssignmentDto.HasAdjustedTimes,
                HasAllowances = swapDutyAssignmentDto.HasAllowances,
                HasOvertime = swapDutyAssignmentDto.HasOvertime,
                Competences = swapDutyAssignmentDto.Competences != null ? new List<string>(swapDutyAssignmentDto.Competences) : new List<string>(),
                Responsibilities = MapResponsibilities(swapDutyAssignmentDto.Responsibilities)
            };

            // This must come after the initializer, because SetSwapDutyIcons reads the flags and
            // ShiftType from the model, not from the DTO.
            SetSwapDutyIcons(swapDutyAssignment);

            return swapDutyAssignment;
        }

        private IEnumerable<SwapResponsibility> MapResponsibilities(IEnumerable<SwapResponsibilityDto> responsibilities)
        {
            // A null source yields an empty sequence; otherwise the result is lazy and is re-run
            // on each enumeration.
            return responsibilities?.Select(r => new SwapResponsibility
            {
                ShiftName = r.ShiftName,
                ShiftColourOverrideStylistSuffix = r.ShiftColourOverrideStylistSuffix,
            }) ?? Enumerable.Empty<SwapResponsibility>();
        }

        /// <summary>
        /// Both the DTO and the model types are called LocationDetails, hence the qualified names.
        /// The DTO's AddressLines goes into AddressLine1, and the other fields map by matching
        /// names.
        /// </summary>
        private Models.Location.LocationDetails MapLocationDetails(Dto.LocationDetails locationDetailsDto)
        {
            if (locationDetailsDto == null)
            {
                return null;
            }

            return new Models.Location.LocationDetails
            {
                LocationName = locationDetailsDto.Name,
                AddressLine1 = locationDetailsDto.AddressLines,
                PostCode = locationDetailsDto.PostCode,
                TownCity = locationDetailsDto.TownCity,
                ContactNumber = locationDetailsDto.ContactNumber,
                Site = locationDetailsDto.Site,
                ContactPerson = locationDetailsDto.ContactPerson
            };
        }

        /// <summary>
        /// Mutates the given model and replaces DutyIcons on every call, and a null argument
        /// throws. IsOnCall is only ever set to true here. A second call after ShiftType changes
        /// away from "OnCall" leaves it true while dropping the on-call icon.
        /// </summary>
        public void SetSwapDutyIcons(SwapDutyAssignment dutyAssignment)
        {
            // Each enabled flag adds one key, so an on-call duty with overtime and pay flags gets
            // three icons.
            var dutyIconKeys = new List<IconKey>();

            // ShiftType is compared with an exact, case-sensitive "OnCall"; this is the only place
            // IsOnCall is set.
            if (dutyAssignment.ShiftType == "OnCall")
            {
                dutyAssignment.IsOnCall = true;
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.ONCALL));
            }

            if (dutyAssignment.HasAdjustedTimes)
            {
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.ADJUSTEDTIME));
            }

            if (dutyAssignment.HasAllowances)
            {
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.HASALLOWANCE));
            }

            if (dutyAssignment.HasOvertime)
            {
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.HASOVERTIME));
            }

            if (dutyAssignment.HasPayFlags)
            {
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.HASPAYFLAGS));
            }

            if (dutyAssignment.InCharge)
            {
                dutyIconKeys.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.INCHARGE));
            }

            // Icons are sorted by their DutyIcon enum value, so display order follows the enum and
            // not the order the checks are made above.
            dutyAssignment.DutyIcons = new ObservableCollection<IconKey>(dutyIconKeys.OrderBy(x => (int)x.DutyIcon));
        }

        /// <summary>
        /// Returns null when the wrapper or its summary is null. The candidate and progress counts
        /// and the basket lock version are copied as they are.
        /// </summary>
        public SwapCandidatesSearchSummary MapSwapCandidatesSearchSummary(SwapCandidatesSearchSummaryDataDto candidatesSearchSummaryDataDto, AppFeatures appFeatures)
        {
            if (candidatesSearchSummaryDataDto?.SwapCandidatesSearchSummary == null)
            {
                return null;
            }

            return new SwapCandidatesSearchSummary
            {
                SwapBasketID = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.SwapBasketID,
                SwapBasketStatus = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.SwapBasketStatus,
                SwapBasketLockVersion = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.SwapBasketLockVersion,
                TotalPotentialCandidates = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.TotalPotentialCandidates,
                ProcessedPotentialCandidates = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.ProcessedPotentialCandidates,
                PotentialSwapCandidates = candidatesSearchSummaryDataDto.SwapCandidatesSearchSummary.SwapCandidates?.Select(candidateDto => new PotentialSwapCandidate
                {
                    Id = candidateDto.SwapCandidateID,
                    PersonId = GetPersonId(candidateDto),
                    RecipientPostingId = candidateDto.RecipientPostingId,
                    Name = candidateDto.Name,
                    Photo = Helpers.GetByteArrayFromBase64String(candidateDto.Photo?.PhotoData),
                    Grade = candidateDto.Grade,
                    GradeId = candidateDto.GradeId,
                    GradeTypeId = candidateDto.GradeTypeId,
                    LocationId = candidateDto.LocationId,
                    IsGradeVisible = appFeatures?.ShowOtherPeoplesGrade.IsEnabled ?? false,
                    Team = candidateDto.Team,
                    CandidateOriginalDutyAssignmentStart = candidateDto.OriginalDutyAssignmentStart,
                    CandidateOriginalDutyAssignmentShiftType = candidateDto.OriginalDutyAssignmentShiftType,
                    CandidateOriginalDutyAssignmentShiftShortName = candidateDto.OriginalDutyAssignmentShiftShortName
                })
            };
        }

        private int GetPersonId(PotentialSwapCandidateDto candidateDto)
        {
            // A non-zero PersonId wins; otherwise the photo's PersonId string is parsed, and a
            // missing or non-numeric value gives 0.
            return candidateDto.PersonId != 0 ? candidateDto.PersonId : int.TryParse(candidateDto.Photo?.PersonId, out var personId) ? personId : 0;
        }

        /// <summary>
        /// Returns null for null input. Assessments is materialised with ToList, but stays null
        /// when the DTO's list is null.
        /// </summary>
        public ProposedSwapAssessments MapProposedSwapAssessments(ProposedSwapAssessmentsDto proposedSwapAssessmentsDto)
        {
            if (proposedSwapAssessmentsDto == null)
            {
                return null;
            }

            return new ProposedSwapAssessments
            {
                HasViolations = proposedSwapAssessmentsDto.HasViolations,
                HasCommandErrors = proposedSwapAssessmentsDto.HasCommandErrors,
                Assessments = proposedSwapAssessmentsDto.Assessments?.Select(assessmentDto => new ProposedSwapAssessment
                {
                    SwapCandidateID = assessmentDto.SwapCandidateID,
                    DutySwapHasWarnings = assessmentDto.DutySwapHasWarnings,
                    SwapCandidateHasWarnings = assessmentDto.SwapCandidateHasWarnings
                }).ToList()
            };
        }

        /// <summary>
        /// Only the outer DTO is null-checked, so a null FilterDetails inside it throws. Each list
        /// that is present is deduplicated on the (Id, Name) pair, sorted by Name with the default
        /// string comparer, and given "Any" at the front. A null source list stays null and gets no
        /// "Any" entry.
        /// </summary>
        public FilterDetails MapSwapFilterDetails(SwapFilterDetailsDataDto swapFilterDetailsDataDto)
        {
            if (swapFilterDetailsDataDto == null)
            {
                return null;
            }

            // The "Any" option uses Id -1 and "No team" Id -2, negative so they cannot collide
            // with real ids; the same "Any" instance is shared by every list, so selecting it in
            // one list marks it in all.
            var noFilter = new KeyValue { Id = -1, Name = _localizationService.Translate("Any"), IsSelected = false };
            // Appended only to Teams, after sorting, so it always comes last there.
            var noTeam = new KeyValue { Id = -2, Name = _localizationService.Translate("NoTeam"), IsSelected = false };
            // For example, teams {3,"B"}, {1,"A"}, {3,"B"} map to Any(-1), A(1), B(3), NoTeam(-2):
            // the duplicate pair is dropped before sorting.
            var mappedFilterDetails = new FilterDetails
            {
                Teams = swapFilterDetailsDataDto.FilterDetails.Teams?
                    .Select(teamDto => new KeyValue { Id = teamDto.Id, Name = teamDto.Name })
                    .DistinctBy(kv => new { kv.Id, kv.Name })
                    .OrderBy(kv => kv.Name)
                    .Prepend(noFilter)
                    .Append(noTeam)
                    .ToList(),
                Locations = swapFilterDetailsDataDto.FilterDetails.Locations?
                    .Select(locationDto => new KeyValue { Id = locationDto.Id, Name = locationDto.Name })
                    .DistinctBy(kv => new { kv.Id, kv.Name })
                    .OrderBy(kv => kv.Name)
                    .Prepend(noFilter)
                    .ToList(),
                Grades = swapFilterDetailsDataDto.FilterDetails.Grades?
                    .Select(gradeDto => new KeyValue { Id = gradeDto.Id, Name = gradeDto.Name })
                    .DistinctBy(kv => new { kv.Id, kv.Name })
                    .OrderBy(kv => kv.Name)
                    .Prepend(noFilter)
                    .ToList(),
                GradeTypes = swapFilterDetailsDataDto.FilterDetails.GradeTypes?
                    .Select(gradeTypeDto => new KeyValue { Id = gradeTypeDto.Id, Name = gradeTypeDto.Name })
                    .DistinctBy(kv => new { kv.Id, kv.Name })
                    .OrderBy(kv => kv.Name)
                    .Prepend(noFilter)
                    .ToList(),
                ShiftTypes = swapFilterDetailsDataDto.FilterDetails.ShiftTypes?
                    .Distinct()
                    .Select((shiftType, index) => new KeyValue { Id = index, Name = shiftType.DisplayText, SearchField = shiftType.Name, IsSelected = false })
                    .OrderBy(kv => kv.Name)
                    .Prepend(noFilter)
                    .ToList()
            };
            return mappedFilterDetails;
        }

        /// <summary>
        /// Copies the minimum and maximum swap dates unchanged. Only the outer DTO is null-checked,
        /// so a null OrgUnitSwapsConfigurationDto inside it throws.
        /// </summary>
        public OrgUnitSwapsConfiguration MapOrgUnitSwapDates(OrgUnitSwapsConfigurationDataDto orgUnitSwapsConfigurationDataDto)
        {
            if (orgUnitSwapsConfigurationDataDto == null)
            {
                return null;
            }

            return new OrgUnitSwapsConfiguration
            {
                MinDateOfDutySwap = orgUnitSwapsConfigurationDataDto.OrgUnitSwapsConfigurationDto.MinDateOfDutySwap,
                MaxDateOfDutySwap = orgUnitSwapsConfigurationDataDto.OrgUnitSwapsConfigurationDto.MaxDateOfDutySwap
            };
        }
    }
}
