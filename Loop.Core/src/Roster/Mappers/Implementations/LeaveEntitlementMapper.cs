/*
 * Turns raw leave entitlement records and their detail breakdowns into display models for the
 * roster's leave screens. MapEntitlementPeriods builds one LeaveEntitlementModel per record. It
 * then calls FormatEntitlementTimeUnits, which picks hours or days, converts minute amounts to
 * hours when hours are used, and may replace a missing end date. After that it derives activity,
 * names and date labels, and sorts the list. MapEntitlementDetails converts each component of a
 * details response using the selected entitlement's time unit, and builds quarterly percentages
 * through MapLeavePerQuarter. All figures are rounded to two decimal places.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Models.HealthRoster;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class LeaveEntitlementMapper : ILeaveEntitlementMapper
    {
        // Constants
        private const int DecimalRoundPoint = 2;
        /// <summary>
        /// TimeRemaining and TotalSum divide minute amounts by this to get hours. A configured
        /// daily hours setting is multiplied by it to get minutes.
        /// </summary>
        private const int MinutesInHour = 60;

        // Fields
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only to map the notes of an entitlement details response.
        /// </summary>
        private readonly IDutyNoteMapper _dutyNoteMapper;

        // Constructors
        public LeaveEntitlementMapper(ILocalizationService localizationService, 
            IDutyNoteMapper dutyNoteMapper)
        {
            _localizationService = localizationService;
            _dutyNoteMapper = dutyNoteMapper;
        }

        // Methods
        public IEnumerable<LeaveEntitlementModel> MapEntitlementPeriods(
            Customer customer,
            NonEffectiveReasonGroup reasonGroup,
            IList<LoopEntitlement> entitlements,
            HealthRosterSettings healthRosterSettings)
        {
            // A null list yields null here, which the check at the end turns into an empty list. A
            // null element still produces a model, filled with default values.
            var mappedEntitlements = entitlements?
                .Select(
                    x =>
                    {
                        // Basis and Units fall back to their enum defaults when the source string
                        // is null or unrecognised, and basisType then drives every IsEarnedBalance
                        // check. Earned balances get Remaining and Taken of zero and a Date taken
                        // from the start rather than the end. DefaultPersonNonEffectiveMinsPerDay
                        // prefers the record's own positive value, then the standard daily hours
                        // setting converted to minutes (7.5 hours gives 450), otherwise zero.
                        var entitlement = new LeaveEntitlementModel
                        {
                            EntitlementId = x?.Entitlement?.Id,
                            PostingId = x?.Posting?.Id,
                            UnitLongName = x?.UnitLongName,
                            PostTitle = x?.PostTitle,
                            StartDate = x?.Start ?? default,
                            EndDate = x?.End ?? default,
                            Basis = Enum.TryParse<LeaveEntitlementBasis>(x?.Basis, out var basisType)
                                        ? basisType : default,
                            Units = Enum.TryParse<LeaveEntitlementUnits>(x?.Units, out var unitsType)
                                        ? unitsType : default,
                            Planned = Math.Round(x?.Planned ?? 0, DecimalRoundPoint),
                            Requested = Math.Round(x?.Requested ?? 0, DecimalRoundPoint),
                            Remaining = IsEarnedBalance(basisType)
                                ? 0 : Math.Round(x?.Remaining ?? 0, DecimalRoundPoint),
                            Taken = IsEarnedBalance(basisType)
                                ? 0 : Math.Round(x?.Taken ?? 0, DecimalRoundPoint),
                            Date = IsEarnedBalance(basisType)
                                ? (x?.Start ?? default).ToString()
                                : (x?.End ?? default).ToString(),
                            Coverage = string.IsNullOrWhiteSpace(x?.UnitLongName) && string.IsNullOrWhiteSpace(x?.PostTitle)
                            ? null : x?.UnitLongName + " " + x?.PostTitle,
                            IsFakeEntitlement = IsFake(x),
                            IsPostingEntitlement = !string.IsNullOrWhiteSpace(x?.Posting?.Id) && x?.Posting?.Id != "0",
                            ReasonGroup = reasonGroup,
                            DefaultPersonNonEffectiveMinsPerDay = (x?.DefaultPersonNonEffectiveTime > default(double)) 
                                ? x?.DefaultPersonNonEffectiveTime ?? default
                                : (healthRosterSettings?.StandardDailyNonEffectiveHrs?.SettingDoubleValue > default(double) 
                                    ? healthRosterSettings.StandardDailyNonEffectiveHrs.SettingDoubleValue * MinutesInHour
                                    : default)
                        };

                        // This must run before IsActive, DaysOrHoursUntilEnd and StartEndDate are
                        // set, because it may overwrite EndDate. In hours mode it also rescales
                        // Taken, Planned, Requested and Remaining from minutes to hours. The Date
                        // string above was built from the end date before this call.
                        FormatEntitlementTimeUnits(entitlement, customer?.AppFeatures);
                        // The remaining figure is shown for every entitlement except earned
                        // balances, whose Remaining is always zero.
                        entitlement.RemainingVisible = !IsEarnedBalance(basisType);
                        entitlement.SetLeaveType(reasonGroup);
                        // Only the date parts are compared, so an entitlement ending today still
                        // counts as active.
                        entitlement.IsActive = DateTime.Now.Date <= entitlement.EndDate.Date;
                        // An entitlement is a person entitlement only when it is neither a
                        // placeholder (no real entitlement id) nor tied to a posting.
                        entitlement.IsPersonEntitlement = !entitlement.IsFakeEntitlement && !entitlement.IsPostingEntitlement;
                        entitlement.EntitlementTypeName = !entitlement.IsFakeEntitlement
                               ? x?.EntitlementTypeName
                               : GetFakeEntitlementName(reasonGroup);
                        // Measured from the current time, so the value turns negative once the end
                        // has passed. For example, 36 hours left gives 1.5 in days mode and 36 in
                        // hours mode.
                        entitlement.DaysOrHoursUntilEnd = entitlement.TimeUnit == TimeUnit.Days
                           ? Math.Round((entitlement.EndDate - DateTime.Now).TotalDays, DecimalRoundPoint)
                           : Math.Round((entitlement.EndDate - DateTime.Now).TotalHours, DecimalRoundPoint);
                        // Earned balances show only their start, formatted as day, short month and
                        // year; other entitlements show a start–end range in the same format.
                        entitlement.StartEndDate = !IsEarnedBalance(basisType)
                           ? $"{entitlement.StartDate.ToString("dd MMM")} {entitlement.StartDate.Year} - {entitlement.EndDate.ToString("dd MMM")} {entitlement.EndDate.Year}"
                           : $"{entitlement.StartDate.ToString("dd MMM")} {entitlement.StartDate.Year}";
                        return entitlement;
                    })
                .ToList();

            // Active entitlements come first, then real ones before placeholders (false sorts
            // before true), then the earliest start date. An empty or null input gives a new empty
            // list.
            return mappedEntitlements != null && mappedEntitlements.Any()
                ? mappedEntitlements
                    .OrderByDescending(x => x.IsActive)
                    .ThenBy(x => x.IsFakeEntitlement)
                    .ThenBy(x => x.StartDate)
                    .ToList()
                : new List<LeaveEntitlementModel>();
        }

        /// <summary>
        /// Every amount is converted with the entitlement's time unit, falling back to hours when
        /// no entitlement is given. TimeRemaining turns a missing component into 0, but a missing
        /// AdjustedAmount stays null so that it can be told apart from zero. InTotalSum adds all
        /// five components, including the adjustment.
        /// </summary>
        public LeaveEntitlementDetailsModel MapEntitlementDetails(
            EntitlementDetailsDto entitlementDetailsResponse,
            LeaveEntitlementModel entitlement,
            HealthRosterSettings healthRosterSettings)
        {
            // Find the default and fallback time units
            var timeUnit = entitlement?.TimeUnit ?? TimeUnit.Hours;

            // Map the entitlement detail properties.
            return new LeaveEntitlementDetailsModel(true)
            {
                Base = TimeRemaining(entitlementDetailsResponse?.BaseCalculation, timeUnit),
                CarryForward = TimeRemaining(entitlementDetailsResponse?.CarryForward ?? 0, timeUnit),
                InLieu = TimeRemaining(entitlementDetailsResponse?.Lieu, timeUnit),
                ContinuousService = TimeRemaining(entitlementDetailsResponse?.ContinuousService, timeUnit),
                TotalEntitlementUsed = TimeRemaining(entitlementDetailsResponse?.TotalEntitlementUsed, timeUnit),
                TotalOutsideThresholds = entitlementDetailsResponse?.IsTotalOutsideThresholds ?? false,
                InTotalSum = TotalSum(entitlementDetailsResponse, timeUnit),
                EntitlementPeriodNotes = _dutyNoteMapper.MapDutyNotes(entitlementDetailsResponse?.Notes),
                LeavePerQuarter = MapLeavePerQuarter(entitlementDetailsResponse, healthRosterSettings),
                AdjustedAmount = entitlementDetailsResponse?.AdjustedAmount == null 
                    ? null : (double?)TimeRemaining(entitlementDetailsResponse.AdjustedAmount, timeUnit)
            };
        }

        /// <summary>
        /// Each used-entitlement fraction becomes a percentage through QuarterValue. A quarter that
        /// is missing from the list, or a list that is missing entirely, gives 0 through
        /// ElementAtOrDefault. Thresholds that are not configured become 0.
        /// </summary>
        public LeavePerQuarterModel MapLeavePerQuarter(EntitlementDetailsDto entitlementDetails,
            HealthRosterSettings healthRosterSettings)
        {
            // Map the leave per quarter
            var leaveUsed = QuarterValue(entitlementDetails?.TotalEntitlementUsed);

            var leavePerQuarter = new LeavePerQuarterModel
            {
                TotalValue = Math.Round(leaveUsed, 2),
                Q1Value = QuarterValue(entitlementDetails?.Quarters?.ElementAtOrDefault(0)?.EntitlementUsed),
                Q2Value = QuarterValue(entitlementDetails?.Quarters?.ElementAtOrDefault(1)?.EntitlementUsed),
                Q3Value = QuarterValue(entitlementDetails?.Quarters?.ElementAtOrDefault(2)?.EntitlementUsed),
                Q4Value = QuarterValue(entitlementDetails?.Quarters?.ElementAtOrDefault(3)?.EntitlementUsed),
                LowerThresholdValue = healthRosterSettings?.LowerEntitlementPercentThreshold?.SettingDoubleValue != null
                                                ? healthRosterSettings.LowerEntitlementPercentThreshold.SettingDoubleValue
                                                : default(double),
                UpperThresholdValue = healthRosterSettings?.UpperEntitlementPercentThreshold?.SettingDoubleValue != null
                                                ? healthRosterSettings.UpperEntitlementPercentThreshold.SettingDoubleValue
                                                : default(double)
            };
            // The threshold label and the formatted values are built only after every numeric
            // field is set, since both read those fields.
            leavePerQuarter.Thresholds = $"{_localizationService.Translate("Lower")} {leavePerQuarter.LowerThresholdValue}% - {_localizationService.Translate("Upper")} {leavePerQuarter.UpperThresholdValue}%";
            leavePerQuarter.SetFormattedValues();
            return leavePerQuarter;

            double QuarterValue(double? value)
            {
                // The value is treated as a fraction and scaled to a percentage, so 0.12345
                // becomes 12.35, and null becomes 0.
                return value == null ? 0 : Math.Round(value.Value * 100, DecimalRoundPoint);
            }
        }

        /// <summary>
        /// In hours mode the input is taken as minutes and divided by 60, so 90 gives 1.5. In days
        /// mode the value is only rounded. Null always gives 0.
        /// </summary>
        public double TimeRemaining(double? minutesOrDays, TimeUnit forTimeUnit)
        {
            if (minutesOrDays == null)
                return 0;
            return forTimeUnit == TimeUnit.Hours
                ? Math.Round(minutesOrDays.Value / LeaveEntitlementMapper.MinutesInHour, LeaveEntitlementMapper.DecimalRoundPoint)
                : Math.Round(minutesOrDays.Value, LeaveEntitlementMapper.DecimalRoundPoint);
        }

        /// <summary>
        /// The five components are summed before converting, so base 600 plus carry-forward 120,
        /// with the rest null, gives 12 in hours mode.
        /// </summary>
        public double TotalSum(EntitlementDetailsDto entitlementDetails, TimeUnit forTimeUnit)
        {
            return forTimeUnit == TimeUnit.Hours
                ? Math.Round(DetailsSum(entitlementDetails) / LeaveEntitlementMapper.MinutesInHour, LeaveEntitlementMapper.DecimalRoundPoint)
                : Math.Round(DetailsSum(entitlementDetails), LeaveEntitlementMapper.DecimalRoundPoint);
        }

        // Private Methods
        private double DetailsSum(EntitlementDetailsDto details)
        {
            var baseCalculation = details?.BaseCalculation ?? 0;
            var carryForward = details?.CarryForward ?? 0;
            var continuousService = details?.ContinuousService ?? 0;
            var lieu = details?.Lieu ?? 0;
            // Any missing component, or a null details object, counts as zero in the sum.
            var adjustedAmount = details?.AdjustedAmount ?? 0;
            return baseCalculation + carryForward + continuousService + lieu + adjustedAmount;
        }

        private void FormatEntitlementTimeUnits(LeaveEntitlementModel entitlement, AppFeatures appFeatures)
        {
            // The ViewAnnualLeaveInDays feature only affects entitlements that allow both units;
            // hours-only and days-only records ignore it.
            var showHoursAndDaysOnly = appFeatures?.ViewAnnualLeaveInDays.IsEnabled ?? false;
            switch (entitlement.Units)
            {
                case LeaveEntitlementUnits.HoursAndDays:
                    entitlement.TimeUnit = showHoursAndDaysOnly ? TimeUnit.Days : TimeUnit.Hours;
                    entitlement.UnitsRemaining = (showHoursAndDaysOnly
                        ? DaysRemainingString(entitlement)
                        : HoursRemainingString(entitlement));
                break;
                // Hours formatting also converts the model's amounts in place, so it must be
                // called once only.
                case LeaveEntitlementUnits.HoursOnly:
                    entitlement.TimeUnit = TimeUnit.Hours;
                    entitlement.UnitsRemaining = HoursRemainingString(entitlement);
                    break;
                case LeaveEntitlementUnits.DaysOnly:
                    entitlement.TimeUnit = TimeUnit.Days;
                    entitlement.UnitsRemaining = DaysRemainingString(entitlement);
                    break;
                // An unrecognised Units value keeps hours as the unit, but leaves the amounts
                // unconverted and UnitsRemaining unset.
                default:
                    entitlement.TimeUnit = TimeUnit.Hours;
                    break;
            }

            // A missing or open-ended end date is replaced by the start plus Remaining, in the
            // chosen unit. Remaining is already in hours at this point, and for earned balances it
            // is zero, so the end equals the start. The flag records that this substitution
            // happened.
            if (entitlement.EndDate == default || entitlement.EndDate == DateTime.MaxValue)
            {
                entitlement.EndDateWasMaxOrDefault = true;
                entitlement.EndDate = entitlement.TimeUnit == TimeUnit.Days
                    ? entitlement.StartDate.AddDays(entitlement.Remaining)
                    : entitlement.StartDate.AddHours(entitlement.Remaining);
            }
        }

        /// <summary>
        /// This mutates the entitlement as well as returning the label: each amount is divided from
        /// minutes into hours.
        /// </summary>
        private string HoursRemainingString(LeaveEntitlementModel entitlement)
        {
            entitlement.Taken = TimeRemaining(entitlement.Taken, entitlement.TimeUnit);
            entitlement.Planned = TimeRemaining(entitlement.Planned, entitlement.TimeUnit);
            entitlement.Requested = TimeRemaining(entitlement.Requested, entitlement.TimeUnit);
            entitlement.Remaining = TimeRemaining(entitlement.Remaining, entitlement.TimeUnit);
            return $"{entitlement.Remaining} {_localizationService.Translate("HoursShort")} {_localizationService.Translate("Remaining")}";
        }

        /// <summary>
        /// Days mode uses Remaining as given, with no conversion.
        /// </summary>
        private string DaysRemainingString(LeaveEntitlementModel entitlement)
        {
            return $"{entitlement.Remaining} {_localizationService.Translate("DaysShort")} {_localizationService.Translate("Remaining")}";
        }

        /// <summary>
        /// Placeholder entitlements carry no type name of their own, so a localized generic name is
        /// chosen from the reason group, with "OtherLeave" for any group not listed.
        /// </summary>
        private string GetFakeEntitlementName(NonEffectiveReasonGroup nonEffectiveReasonGroup)
        {
            switch (nonEffectiveReasonGroup)
            {
                case NonEffectiveReasonGroup.AnnualLeave:
                    return _localizationService.Translate("OtherAnnualLeave");
                case NonEffectiveReasonGroup.StudyLeave:
                    return _localizationService.Translate("OtherStudyLeave");
                case NonEffectiveReasonGroup.Parenting:
                    return _localizationService.Translate("ParentingLeave");
                case NonEffectiveReasonGroup.Sickness:
                    return _localizationService.Translate("OtherSicknessLeave");
                default:
                    return _localizationService.Translate("OtherLeave");
            }
        }

        /// <summary>
        /// A record counts as a placeholder when its entitlement id is missing, blank or "0", which
        /// also covers a null record.
        /// </summary>
        private bool IsFake(LoopEntitlement x)
        {
            return string.IsNullOrWhiteSpace(x?.Entitlement?.Id)
                ? true
                : x.Entitlement?.Id == "0";
        }

        private bool IsEarnedBalance(LeaveEntitlementBasis basis) => basis == LeaveEntitlementBasis.EarnedBalance;
    }
}
