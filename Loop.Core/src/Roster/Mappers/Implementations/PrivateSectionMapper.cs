/*
 * Turns three back-end private-section payloads (current, v1 and Loop BFF) into one
 * PrivateSectionModel holding work contracts, skills and postings. Each MapPrivateSection overload
 * calls list mappers of the same names, and C# overload resolution on the argument type picks the
 * mapper for that shape. No state is shared between calls. The v1 shape wraps its lists in
 * container objects and sends dates as strings, which are parsed here. The Loop BFF shape has its
 * dates formatted into text. Postings also get a combined "from - to" display string, built
 * differently per shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Mappers.Implementations
{
    /// <summary>
    /// Maps three back-end shapes (current, v1 and Loop BFF) onto the same display models; every
    /// list mapper returns an empty list rather than null when its input is missing.
    /// </summary>
    public class PrivateSectionMapper : IPrivateSectionMapper
    {
        /// <summary>
        /// Entry point for the current shape; the element types of the section's lists select the
        /// current-shape list mappers below.
        /// </summary>
        public PrivateSectionModel MapPrivateSection(PrivateSection privateSection)
        {
            // A null section still yields a model with three empty lists, since each mapper
            // handles null itself.
            return new PrivateSectionModel
            {
                WorkContracts = MapWorkContracts(privateSection?.WorkContracts),
                PersonSkills = MapPersonSkills(privateSection?.Skills),
                PersonPostings = MapPersonPostings(privateSection?.Postings)
            };
        }

        /// <summary>
        /// ToList runs the projection at once, so callers get a finished list rather than a
        /// deferred query over the input. The dates are copied unchanged.
        /// </summary>
        public IEnumerable<WorkContractsModel> MapWorkContracts(IList<WorkContracts> workContracts)
        {
            // Null elements inside the list still produce a model with all fields null rather than
            // being dropped.
            return workContracts?.Select(x => new WorkContractsModel
            {
                Type = x?.Type,
                Posting = x?.Posting,
                ValidFrom = x?.ValidFrom,
                ValidTo = x?.ValidTo,
                EnterpriseWorkContractName = x?.EnterpriseWorkContractName,
                GradeWorkContractLongName = x?.GradeWorkContractLongName
            }).ToList() ?? new List<WorkContractsModel>();
        }

        public IEnumerable<PersonSkillsModel> MapPersonSkills(IList<PersonSkills> personSkills)
        {
            // Skills are copied field for field, and a null element gives a model whose fields are
            // all null, as with work contracts.
            return personSkills?.Select(x => new PersonSkillsModel
            {
                Name = x?.Name,
                Cluster = x?.Cluster,
                Type = x?.Type,
                ValidFrom = x?.ValidFrom,
                ValidTo = x?.ValidTo
            }).ToList() ?? new List<PersonSkillsModel>();
        }

        public IEnumerable<PersonPostingsModel> MapPersonPostings(IList<PersonPostings> personPostings)
        {
            // A missing posting date becomes default(DateTime) in ValidFrom/ValidTo, but the
            // display string is built from the nullable values. Null interpolates as empty text,
            // so a missing start gives a string that begins " - " rather than showing the minimum
            // date. UnitId is turned to text, and a null element gives a null UnitId.
            return personPostings?.Select(x => new PersonPostingsModel
            {
                UnitId = x?.UnitId.ToString(),
                UnitName = x?.UnitName,
                PostingName = x?.PostingName,
                ValidFrom = x?.ValidFrom ?? default(DateTime),
                ValidTo = x?.ValidTo ?? default(DateTime),
                ValidFromToDates = $"{x?.ValidFrom:dd MMM} {x?.ValidFrom?.Year} - {x?.ValidTo:dd MMM} {x?.ValidTo?.Year}",
                PostingsPerUnit = new List<PersonPostingPerUnit>
                {
                    new PersonPostingPerUnit
                    {
                        // Each posting becomes a unit entry holding exactly one per-unit posting,
                        // so units are not grouped here.
                        PostingId = x?.PostingID.ToString(),
                        UnitName = x?.UnitName,
                        PostingName = x?.PostingName,
                        DateVisibility = true,
                        ValidFrom = x?.ValidFrom ?? default(DateTime),
                        ValidTo = x?.ValidTo ?? default(DateTime),
                        ValidFromToDates = $"{x?.ValidFrom?.ToString("dd MMM")} {x?.ValidFrom?.Year} - {x?.ValidTo?.ToString("dd MMM")} {x?.ValidTo?.Year}",
                        IsInBankUnit = x?.IsInBankUnit ?? false
                    }
                }
            }).ToList() ?? new List<PersonPostingsModel>();
        }

        #region v1 mappers

        /// <summary>
        /// Same null handling as the current-shape overload, but the v1 wrapper types send each
        /// list to the v1 mappers in this region.
        /// </summary>
        public PrivateSectionModel MapPrivateSection(PrivateSectionV1 privateSection)
        {
            return new PrivateSectionModel
            {
                WorkContracts = MapWorkContracts(privateSection?.WorkContracts),
                PersonSkills = MapPersonSkills(privateSection?.Skills),
                PersonPostings = MapPersonPostings(privateSection?.Postings)
            };
        }

        /// <summary>
        /// Both the wrapper and its inner PersonWorkContracts list may be null, and either gives an
        /// empty list. v1 contracts carry only type and dates, so Posting and both contract names
        /// stay null.
        /// </summary>
        public IEnumerable<WorkContractsModel> MapWorkContracts(SolveZoPersonWorkContractsODataWorkContractsV1 workContracts)
        {
            return workContracts?.PersonWorkContracts?.Select(x => new WorkContractsModel
            {
                Type = x?.Type,
                ValidFrom = x?.ValidFrom,
                ValidTo = x?.ValidTo
            }).ToList() ?? new List<WorkContractsModel>();
        }

        public IEnumerable<PersonSkillsModel> MapPersonSkills(SkillsSkillsV1 personSkills)
        {
            // Same field copy as the current skills mapper, reached through the PersonSkills
            // property of the v1 wrapper.
            return personSkills?.PersonSkills?.Select(x => new PersonSkillsModel
            {
                Name = x?.Name,
                Cluster = x?.Cluster,
                Type = x?.Type,
                ValidFrom = x?.ValidFrom,
                ValidTo = x?.ValidTo
            }).ToList() ?? new List<PersonSkillsModel>();
        }

        public IEnumerable<PersonPostingsModel> MapPersonPostings(PostingsPostingsV1 personPostings)
        {
            // v1 nests postings under units, so each unit carries its own list of per-unit
            // postings.
            return personPostings?.PersonUnits?.Select(x =>
            {
                // A missing or unparsable date leaves the value at DateTime.MinValue, so the
                // display string then shows "01 Jan 1" rather than a blank.
                DateTime.TryParse(x?.ValidFrom, out var validFrom);
                // The parse result is discarded on purpose. A failed parse still writes
                // default(DateTime) to the out variable, so no exception escapes for bad input.
                // The parse uses the current culture's date rules.
                DateTime.TryParse(x?.ValidTo, out var validTo);

                // Unlike the current shape, the unit entry gets no PostingName, and UnitId is
                // copied as it arrives. The unit's name is passed down so each nested posting
                // repeats it.
                return new PersonPostingsModel
                {
                    UnitId = x?.UnitID,
                    UnitName = x?.UnitName,
                    ValidFrom = validFrom,
                    ValidTo = validTo,
                    PostingsPerUnit = MapPostingsPerUnit(x?.PostingsPerUnit?.PersonPostingsPerUnit, x?.UnitName),
                    ValidFromToDates = $"{validFrom.ToString("dd MMM")} {validFrom.Year} - {validTo.ToString("dd MMM")} {validTo.Year}"
                };
            }).ToList() ?? new List<PersonPostingsModel>();
        }

        /// <summary>
        /// The unitName argument is stamped onto every posting in the list, because the v1 per-unit
        /// records do not carry their unit's name.
        /// </summary>
        public IEnumerable<PersonPostingPerUnit> MapPostingsPerUnit(IList<SolveZoPersonPostingsPerUnitOData> personPostingOData, string unitName)
        {
            // Like the other mappers this returns an empty list rather than null when the input
            // is null.
            return personPostingOData?.Select(x =>
            {
                // Parsing follows the same rule as the unit dates: a failure leaves
                // DateTime.MinValue.
                DateTime.TryParse(x?.ValidFrom, out var validFrom);
                DateTime.TryParse(x?.ValidTo, out var validTo);

                // IsPrimary is set only on this v1 path. The current-shape posting mapper never
                // assigns it, while it sets IsInBankUnit, which this path leaves unset.
                return new PersonPostingPerUnit
                {
                    PostingId = x?.PostingID,
                    PostingName = x?.PostingName,
                    ValidFrom = validFrom,
                    ValidTo = validTo,
                    IsPrimary = x?.IsPrimary,
                    UnitName = unitName,
                    DateVisibility = true,
                    ValidFromToDates = $"{validFrom.ToString("dd MMM")} {validFrom.Year} - {validTo.ToString("dd MMM")} {validTo.Year}"
                };
            }).ToList() ?? new List<PersonPostingPerUnit>();
        }

        #endregion v1 mappers

        #region Loop Bff Mappers

        /// <summary>
        /// Skills and work contracts resolve to the Loop overloads below. Postings have no
        /// Loop-specific overload here, so they go through whichever existing postings overload
        /// matches their type.
        /// </summary>
        public PrivateSectionModel MapPrivateSection(LoopPrivateSection privateSection)
        {
            return new PrivateSectionModel
            {
                WorkContracts = MapWorkContracts(privateSection?.WorkContracts),
                PersonSkills = MapPersonSkills(privateSection?.Skills),
                PersonPostings = MapPersonPostings(privateSection?.Postings)
            };
        }

        public IEnumerable<PersonSkillsModel> MapPersonSkills(IList<LoopPersonSkills> personSkills)
        {
            // Dates are formatted as day, abbreviated month (from the current culture) and
            // four-digit year. A null element makes the ToString chain null, and ?? turns it into
            // an empty string, so date fields are "" while Name, Cluster and Type stay null.
            return personSkills?.Select(x => new PersonSkillsModel
            {
                Name = x?.Name,
                Cluster = x?.Cluster,
                Type = x?.Type,
                ValidFrom = x?.ValidFrom.ToString("dd MMM yyyy") ?? "",
                ValidTo = x?.ValidTo.ToString("dd MMM yyyy") ?? ""
            }).ToList() ?? new List<PersonSkillsModel>();
        }

        /// <summary>
        /// Same formatting and null rule as the Loop skills mapper. Posting and both contract names
        /// are copied, as in the current-shape work contract mapper.
        /// </summary>
        public IEnumerable<WorkContractsModel> MapWorkContracts(IList<LoopWorkContracts> workContracts)
        {
            return workContracts?.Select(x => new WorkContractsModel
            {
                Type = x?.Type,
                Posting = x?.Posting,
                ValidFrom = x?.ValidFrom.ToString("dd MMM yyyy") ?? "",
                ValidTo = x?.ValidTo.ToString("dd MMM yyyy") ?? "",
                EnterpriseWorkContractName = x?.EnterpriseWorkContractName,
                GradeWorkContractLongName = x?.GradeWorkContractLongName
            }).ToList() ?? new List<WorkContractsModel>();
        }
        #endregion
    }
}
