/*
 * Turns roster data into display models for requesting duties. Open rosters for each posting
 * become dated entries with a translated days-remaining label, wrapped with the posting id and
 * title. Period totals given in minutes become HH:MM strings. Duty requests are flagged as pending
 * and passed to the app-feature service for limitations. They are then laid out day by day over
 * the week periods from the date-time service, with one row per duty or an empty row for a day
 * that has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.Services;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class RequestDutyRosterMapper : IRequestDutyRosterMapper
    {
        private readonly ILocalizationService _localizationService;
        private readonly IDateTimeService _dateTimeService;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;

        /// <summary>
        /// Stores the three services without null checks, so a missing one only fails when a method
        /// that uses it runs.
        /// </summary>
        public RequestDutyRosterMapper(ILocalizationService localizationService, IDateTimeService dateTimeService, IRosterItemAppFeatureService rosterItemAppFeatureService)
        {
            _localizationService = localizationService;
            _dateTimeService = dateTimeService;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
        }

        public IEnumerable<GroupedRequestDutyOpenRoster> MapOpenRosters(IList<LoopOpenRosterInfoForPosting> openRostersInfoPosting)
        {
            // Each posting's rosters are mapped and ordered by start time, and rosters whose start
            // failed to parse sort first as DateTime.MinValue. They are wrapped with the posting
            // id and a "unit - posting" title, and that wrapper is the grouping key. Only the keys
            // are kept, and keys with no rosters, such as those for a null posting or one without
            // open rosters, are dropped. A null input list gives an empty list.
            return openRostersInfoPosting?.GroupBy(x => new GroupedRequestDutyOpenRoster(MapRequestDutyRosterInformation(x).OrderBy(o => o.StartTime))
                                                {   PostingId = x?.Posting?.Id, 
                                                    Title = x?.OrgUnitShortName + " - " + x?.PostingName }).Select(x => x.Key).Where(x => x != null && x.Any()).ToList() ?? new List<GroupedRequestDutyOpenRoster>();
        }

        public RequestDutyRosterPeriodInformation MapPeriodInfo(RosterPeriodInfo result)
        {
            // A missing or non-numeric value leaves its count at 0, so a null result gives zero
            // counts and 00:00 times rather than an error.
            _ = int.TryParse(result?.RemainingTime, out var remainingTime);
            _ = int.TryParse(result?.AssignedTime, out var assignedTime);
            _ = int.TryParse(result?.NumberOfRequests, out var numberOfRequests);
            _ = int.TryParse(result?.StandardRequests, out var standardRequests);
            _ = int.TryParse(result?.PriorityRequests, out var priorityRequests);

            // Minutes are split into whole hours and a remainder: 135 becomes 2 and 15, shown as
            // 02:15. Hours above 99 just widen, so 6000 gives 100:00.
            int hours = remainingTime / 60;
            int minutes = remainingTime % 60;

            int hoursAssigned = assignedTime / 60;
            int minutesAssigned = assignedTime % 60;

            var remainingHHMMTime = $"{hours:00}:{minutes:00}";
            var assignedHHMMTime = $"{hoursAssigned:00}:{minutesAssigned:00}";
            // AssignedTimeMinutes keeps the raw minute count next to the formatted AssignedTime
            // string.
            return new RequestDutyRosterPeriodInformation{ AssignedTimeMinutes = assignedTime, RemainingTime = remainingHHMMTime, AssignedTime = assignedHHMMTime, RequestCount = numberOfRequests, StandardRequests = standardRequests, PriorityRequests = priorityRequests};
        }

        [Obsolete("Only used for OData backward compatibility")]
        public IEnumerable<GroupedDutyModel> MapRequestDutiesOData(DateTime from, DateTime to, IEnumerable<IRosterItem> data, IEnumerable<IRosterItem> dutyRequests,
            Loop.Core.Features.AppFeatures appFeatures)
        {
            // Cast, unlike OfType, throws if any request is not a DutyModel. A null list becomes
            // empty.
            var pendingDutyRequests = dutyRequests != null ? dutyRequests.Cast<DutyModel>().ToList() : new List<DutyModel>();
            // Roster items are kept only when they are DutyModels not marked Rejected. Requests
            // are appended after them unless Declined or DeclinedByAlternate. The request objects
            // are changed in place, so the caller's instances carry the new flags.
            var groupedItems = new List<IRosterItem>((data != null ? data.Where(x => x is DutyModel && ((DutyModel)x).DutyRequestStatus != Enums.DutyRequestStatus.Rejected).ToList() : new List<IRosterItem>()).Concat((pendingDutyRequests.Where(d => d.DutyRequestStatus != Enums.DutyRequestStatus.Declined && d.DutyRequestStatus != Enums.DutyRequestStatus.DeclinedByAlternate).Select(x =>
            {
                if (x != null)
                {
                    // Pending button should not be clickable or have actions displayed
                    x.HasLocation = false;
                    // Only PENDING duties can be removed and count as request duties; every other
                    // type gets false for both.
                    x.CanRequestBeRemoved = x.DutyType == Enums.DutyType.PENDING;
                    x.IsRequestDuty = x.DutyType == Enums.DutyType.PENDING;
                }
                        
                return x;
            }).ToList())));
            // Runs on the combined list, so roster items and requests alike get feature
            // limitations before layout.
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(groupedItems, appFeatures);
            
            var groupedDutyList = new List<GroupedDutyModel>();
            // Rows follow the day order of the returned periods, and each period's key becomes the
            // SubTitle.
            var weekNumbersPeriods = _dateTimeService.GetWeekPeriodsForDateRange(from, to, true);
            foreach (var period in weekNumbersPeriods)
            {
                foreach (var day in period.Value)
                {
                    int weeksToIterateThrough = 1;
                    // Matching uses only the date of StartDate, so an item is listed on the day it
                    // starts, whatever its time or end.
                    var itemsForDay = groupedItems.Where(x => x.StartDate.Date == day.Date).ToList();
                    if (itemsForDay.Any())
                    {
                        weeksToIterateThrough = itemsForDay.Count();
                    }

                    // A day with items gets one row per item. A day without items gets a single
                    // row whose RosterItem is null, from ElementAtOrDefault on an empty list. With
                    // 3 items, index 0 shows the header and index 2 the footer; a single row shows
                    // both.
                    for (var index = 0; index < weeksToIterateThrough; index++)
                    {
                        groupedDutyList.Add(new GroupedDutyModel
                            {
                                IsHeaderVisible = index == 0,
                                IsFooterVisible = index == weeksToIterateThrough - 1,
                                RosterItem = itemsForDay.ElementAtOrDefault(index),
                                Title = day.ToString(),
                                SubTitle = period.Key.ToString(),
                                Date = day
                            });
                    }
                }
            }
            
            return groupedDutyList;
        }
    
            public IEnumerable<GroupedDutyModel> MapRequestDuties(DateTime from, DateTime to, 
                IEnumerable<IRosterItem> dutyRequests,
                Loop.Core.Features.AppFeatures appFeatures)
        {
            var isPASessionBalancesFAEnabled = appFeatures?.Loop_SessionBalances?.IsEnabled == true;
            // OfType drops nulls and items that are not DutyModels, and a null sequence ends as an
            // empty list. There is no roster data or status filtering here, so every request is
            // laid out.
            var pendingDutyRequests = dutyRequests != null ? dutyRequests.OfType<DutyModel>().ToList() : null;
            
            var groupedItems = new List<IRosterItem>(pendingDutyRequests?.Select(x =>
            {
                if (x != null)
                {
                    // False when appFeatures or its session balances feature is missing.
                    x.IsPAValueVisible = isPASessionBalancesFAEnabled;
                    
                    // Pending button should not be clickable or have actions displayed
                    x.HasLocation = false;
                    x.CanRequestBeRemoved = x.DutyType == Enums.DutyType.PENDING;
                    x.IsRequestDuty = x.DutyType == Enums.DutyType.PENDING;
                }
                        
                return x;
            }).ToList() ?? new List<DutyModel>());
            
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(groupedItems, appFeatures);
            
            var groupedDutyList = new List<GroupedDutyModel>();
            
            var weekNumbersPeriods = _dateTimeService.GetWeekPeriodsForDateRange(from, to, true);
            foreach (var period in weekNumbersPeriods)
            {
                foreach (var day in period.Value)
                {
                    int weeksToIterateThrough = 1;
                    // Within a day, rows follow RosterItemType order. OrderBy is stable, so items
                    // of the same type keep their input order.
                    var itemsForDay = groupedItems.Where(x => x.StartDate.Date == day.Date).OrderBy(x => x.RosterItemType).ToList();
                    if (itemsForDay.Any())
                    {
                        weeksToIterateThrough = itemsForDay.Count();
                    }

                    // One row per item, or one row with a null RosterItem for an empty day.
                    for (var index = 0; index < weeksToIterateThrough; index++)
                    {
                        groupedDutyList.Add(new GroupedDutyModel
                        {
                            IsHeaderVisible = index == 0,
                            IsFooterVisible = index == weeksToIterateThrough - 1,
                            RosterItem = itemsForDay.ElementAtOrDefault(index),
                            Title = day.ToString(),
                            SubTitle = period.Key.ToString(),
                            Date = day
                        });
                    }
                }
            }
            
            return groupedDutyList;
        }

        private IEnumerable<RequestDutyRosterInformation> MapRequestDutyRosterInformation(LoopOpenRosterInfoForPosting openRosterInfoForPosting)
        {
            var requestDutyRosterInformationList = new List<RequestDutyRosterInformation>();

            // A null posting or missing roster list gives an empty result, which MapOpenRosters
            // then drops.
            var openRosters = openRosterInfoForPosting?.OpenRosters?.LoopOpenRosters ?? new List<LoopOpenRosters>();

            foreach (var requestDutyOpenRosterForPosting in openRosters)
            {
                var requestDutyRosterInformation = MapRequestDutyRosterInformation(requestDutyOpenRosterForPosting);
                requestDutyRosterInformation.UnitName = openRosterInfoForPosting?.OrgUnitShortName;
                requestDutyRosterInformation.PostingName = openRosterInfoForPosting?.PostingName;
                // A null Posting leaves PostingId null.
                requestDutyRosterInformation.PostingId = openRosterInfoForPosting?.Posting?.Id;

                requestDutyRosterInformationList.Add(requestDutyRosterInformation);
            }

            return requestDutyRosterInformationList;
        }

        private RequestDutyRosterInformation MapRequestDutyRosterInformation(LoopOpenRosters requestDutyOpenRoster)
        {
            // A failed parse leaves DateTime.MinValue, which is still stored in StartTime or
            // EndTime.
            var startTimeParsed = DateTime.TryParse(requestDutyOpenRoster?.Start, out var startTime);
            var endTimeParsed = DateTime.TryParse(requestDutyOpenRoster?.End, out var endTime);
            string datePeriodDisplayed = null;
            // The DaysRemaining value goes before the translated label. A null roster leaves just
            // a leading space and the label.
            var remaining = $"{requestDutyOpenRoster?.DaysRemaining} {_localizationService.Translate("DaysRemaining")}";
            if (startTimeParsed && endTimeParsed)
            {
                // Across years, both dates show the year (dd MMM yyyy - dd MMM yyyy); within one
                // year, only the end date does. Month names follow the current culture. If either
                // date fails to parse, DatePeriod stays null.
                datePeriodDisplayed = startTime.Year != endTime.Year ? $"{startTime:dd MMM yyyy} - {endTime:dd MMM yyyy}" : $"{startTime:dd MMM} - {endTime:dd MMM yyyy}";
            }

            return new RequestDutyRosterInformation { Id = requestDutyOpenRoster?.Roster?.Id,
                                                                        StartTime = startTime , EndTime = endTime, DatePeriod = datePeriodDisplayed, Remaining = remaining };
        }
    }
}
