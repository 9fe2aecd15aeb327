/*
 * Builds the command DTOs for booking bank duties, expressing or withdrawing interest in them and
 * cancelling them. It also reduces a person's unit preferences to the ones that take effect for
 * each unit. Each booking and interest command carries the duty Id plus a posting id chosen from
 * the duty's candidate postings. Booking follows the duty's selection flags. All four interest
 * commands share one fallback chain, so withdrawing interest sends the same posting as expressing
 * it while the duty's posting ids are unchanged. The localization service supplies preference
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.UnitPreferences;

namespace Loop.Core.Roster.Mappers.Implementations 
{
    public class AvailableBankDutyMapper : IAvailableBankDutyMapper
    {
        private readonly ILocalizationService _localizationService;

        public AvailableBankDutyMapper(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }
        /// <summary>
        /// bankDuty must not be null, because its flags are read directly. The checks run in order,
        /// so a duty displayed as a cloud staff duty uses the collaborative bank posting even when
        /// the permanent pool is also selected.
        /// </summary>
        public BookDutyCommandDto MapBookBankDutyCommand(BankDuty bankDuty)
        {
            if (bankDuty.DisplayAsCloudStaffDuty)
            {
                return new BookDutyCommandDto()
                {
                    Id = bankDuty?.Id,
                    PostingID = bankDuty?.MostSuitableCollaborativeBankPostingId
                };
                
            }
            if (bankDuty.BookPermanentPoolSelected)
            {
                return new BookDutyCommandDto()
                {
                    Id = bankDuty?.Id,
                    PostingID = bankDuty?.MostSuitablePermanentPoolPostingId
                };
            }
            return new BookDutyCommandDto()
            {
                Id = bankDuty?.Id,
                PostingID = GetPostingIdForBookingCommand(bankDuty)
            };
        }

        public ExpressInterestCommandDto MapExpressInterestCommand(BankDuty bankDuty)
        {
            return new ExpressInterestCommandDto()
            {
                Id = bankDuty?.Id,
                PostingID = GetPostingIdForExpressInterest(bankDuty)
            };
        }

        /// <summary>
        /// Chooses the posting exactly as MapBookBankDutyCommand does, but fills the block
        /// command's PostingId.
        /// </summary>
        public BookBlockBankDutyCommandDto MapBookBlockDutyCommand(BankDuty bankDuty)
        {
            if (bankDuty.DisplayAsCloudStaffDuty)
            {
                return new BookBlockBankDutyCommandDto()
                {
                    Id = bankDuty?.Id,
                    PostingId = bankDuty?.MostSuitableCollaborativeBankPostingId
                };

            }
            if (bankDuty.BookPermanentPoolSelected)
            {
                return new BookBlockBankDutyCommandDto()
                {
                    Id = bankDuty?.Id,
                    PostingId = bankDuty?.MostSuitablePermanentPoolPostingId
                };
            }
            return new BookBlockBankDutyCommandDto()
            {
                Id = bankDuty?.Id,
                PostingId = GetPostingIdForBookingCommand(bankDuty)
            };
        }
        
        public ExpressInterestForBlockDutyCommandDto MapExpressInterestBlockDutyCommand(BankDuty bankDuty)
        {
            return new ExpressInterestForBlockDutyCommandDto()
            {
                Id = bankDuty?.Id,
                PostingId = GetPostingIdForExpressInterest(bankDuty)
            };
        }

        public RemoveExpressInterestCommandDto MapRemoveExpressInterestCommand(BankDuty bankDuty)
        {
            return new RemoveExpressInterestCommandDto()
            {
                Id = bankDuty?.Id,
                PostingId = GetPostingIdForExpressInterest(bankDuty)
            };
        }
        
        public RemoveExpressInterestForBlockDutyCommandDto MapRemoveExpressInterestBlockDutyCommand(BankDuty bankDuty)
        {
            return new RemoveExpressInterestForBlockDutyCommandDto()
            {
                Id = bankDuty?.Id,
                PostingId = GetPostingIdForExpressInterest(bankDuty)
            };
        }

        /// <summary>
        /// A null reason leaves DutyCancelReason null; otherwise the reason's ID is sent as text.
        /// </summary>
        public CancelDutyAssignmentWithReasonCommandDto MapCancelDutyCommand(DutyModel bankDuty, CancelDutyReason cancelDutyReason)
        {
            return new CancelDutyAssignmentWithReasonCommandDto()
            {
                Id = bankDuty?.Id,
                DutyCancelReason = cancelDutyReason?.ID.ToString()
            };
        }

        /// <summary>
        /// The query is deferred: it runs, and calls Translate, each time the returned sequence is
        /// enumerated.
        /// </summary>
        public IEnumerable<UnitPreferenceModel> MapUnitPreferences(
            IEnumerable<UnitPreferencesDto> unitPreferences)
        {
            // Keeps only CanWork, WillWork and WillNotWork entries, then groups them by OrgUnitID
            // so each unit is resolved on its own.
            var nonOverridenUnitPreferences = unitPreferences
                .Where(unitPreference =>
                    unitPreference.UnitPreferenceType
                    is UnitPreferenceType.CanWork
                    or UnitPreferenceType.WillWork
                    or UnitPreferenceType.WillNotWork)
                .GroupBy(unitPreference =>
                    unitPreference.OrgUnitID)
                .SelectMany(grouping =>
                {
                    if (grouping.Count() <= 1)
                    {
                        return grouping;
                    }

                    // Any WillWork or WillNotWork entry overrides CanWork for that unit. CanWork 3
                    // with WillNotWork 5 keeps only WillNotWork 5; if both WillWork and
                    // WillNotWork exist, both stay.
                    if (!grouping.All(x => x.UnitPreferenceType == UnitPreferenceType.CanWork))
                    {
                        return grouping.Where(up => up.UnitPreferenceType != UnitPreferenceType.CanWork);
                    }

                    // When every entry for the unit is CanWork, only the one with the highest
                    // UnitPreferenceID is kept, so CanWork 3 and 7 leave 7. Entries sharing the
                    // highest id would all remain.
                    return grouping.Where(x => x.UnitPreferenceID == grouping.Max(y => y.UnitPreferenceID));
                })
                .Select(unitPreference => new UnitPreferenceModel
                {
                    OrgUnitID = unitPreference.OrgUnitID,
                    OrgUnitName = unitPreference.OrgUnitName,
                    PersonID = unitPreference.PersonID,
                    Type = unitPreference.UnitPreferenceType,
                    UnitPreferenceID = unitPreference.UnitPreferenceID,
                    UnitPreferenceName = GetUnitPreferenceName(unitPreference.UnitPreferenceType)
                });

            return nonOverridenUnitPreferences;
        }

        /// <summary>
        /// CanWork is labelled as no preference. Any other type gets an empty string, although the
        /// filter in MapUnitPreferences passes only the three named types.
        /// </summary>
        private string GetUnitPreferenceName(UnitPreferenceType unitPreferenceType)
        {
            return unitPreferenceType switch
            {
                UnitPreferenceType.WillNotWork => _localizationService.Translate("UnitPreferenceWillNotWork"),
                UnitPreferenceType.CanWork => _localizationService.Translate("UnitPreferenceNoPreference"),
                UnitPreferenceType.WillWork => _localizationService.Translate("UnitPreferenceWillWork"),
                _ => ""
            };
        }

        /// <summary>
        /// Tries the bank posting, then the bank posting in the substantive unit, then the
        /// substantive posting, treating null, empty or whitespace ids as missing. If none is
        /// usable the result is an empty string, never null.
        /// </summary>
        private string GetPostingIdForExpressInterest(BankDuty bankDuty)
        {
            if (string.IsNullOrWhiteSpace(bankDuty?.MostSuitableBankPostingId))
            {
                if (string.IsNullOrWhiteSpace(bankDuty?.MostSuitableBankPostingInSubstantiveUnitId))
                {
                    if (string.IsNullOrWhiteSpace(bankDuty?.MostSuitableSubstantivePostingId))
                    {
                        return string.Empty;
                    }

                    return bankDuty?.MostSuitableSubstantivePostingId;
                }

                return bankDuty?.MostSuitableBankPostingInSubstantiveUnitId;
            }

            return bankDuty?.MostSuitableBankPostingId;
        }

        /// <summary>
        /// Unlike the interest chain, this uses ??, so only a null bank posting falls through to
        /// the bank posting in the substantive unit; an empty string is returned as it is. Without
        /// BookBankSelected the substantive posting is used, and the result can be null. bankDuty
        /// must not be null.
        /// </summary>
        private string GetPostingIdForBookingCommand(BankDuty bankDuty)
        {
            return bankDuty.BookBankSelected
                ? bankDuty?.MostSuitableBankPostingId ?? bankDuty?.MostSuitableBankPostingInSubstantiveUnitId
                : bankDuty?.MostSuitableSubstantivePostingId;
        }
    }
}
