/*
 * Fetches one day's location roster for the current user and reshapes it for display.
 * GetLocationRosterAsync needs a roster person id from the user context. It calls the roster API
 * through the query handler, and the mapper turns the reply into site models.
 * GetGroupedLocationActivities then flattens those sites into one row per activity, marking which
 * rows should show a site or location heading. CanShowOtherPeoplesGrade tells the mapper whether
 * the customer's roster version allows other people's grades.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Users;

namespace Loop.Core.Roster.Services.Implementations
{
    public class LocationRosterService : ILocationRosterService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly ILocationRosterMapper _locationRosterMapper;
        private readonly IUserContext _userContext;
        private readonly IUserRosterService _userRosterService;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        /// <summary>
        /// Minimum roster version passed to the version check in CanShowOtherPeoplesGrade.
        /// </summary>
        private const string MinimumShowOtherPeoplesGradeHealthRosterVersion = "11.3.3033.1";

        public LocationRosterService(
            IQueryHandler queryHandler,
            IRosterApiClient rosterApiClient,
            ILocationRosterMapper locationRosterMapper,
            IUserContext userContext,
            IUserRosterService userRosterService,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _locationRosterMapper = locationRosterMapper;
            _userContext = userContext;
            _userRosterService = userRosterService;
            _employeeAccessClientService = employeeAccessClientService;
        }

        public async Task<QueryResult<IEnumerable<SiteModel>>> GetLocationRosterAsync(bool refresh, Customer customer, DateTime on, CancellationToken? cancellationToken = null)
        {
            var personId = _userContext.HealthRosterPersonId;
            // Drops the time of day so the mapper gets midnight of the requested day, with an
            // unspecified DateTimeKind.
            var date = new DateTime(on.Year, on.Month, on.Day);


            // Runs before the person id test, so the version check happens even when no remote
            // call follows.
            var canShowOtherPeoplesGrade = CanShowOtherPeoplesGrade(customer);

            // A null, empty or whitespace person id skips the remote call and yields a result
            // wrapping null instead of an empty list.
            return !string.IsNullOrWhiteSpace(personId)
                       ? await _queryHandler.HandleRemoteQueryAsync(
                             async () =>
                                 {
                                     // The API receives the original, untruncated time; a null
                                     // token becomes default, meaning no cancellation.
                                     var response = await _rosterApiClient.GetLocationRoster(on, cancellationToken ?? default).ConfigureAwait(false);
                                     // A null response becomes a null result passed to the mapper.
                                     return _locationRosterMapper.MapLocationRoster(response?.GetActualResult(), personId, date, customer.AppFeatures, canShowOtherPeoplesGrade);
                                 })
                                 .ConfigureAwait(false)
                       : _queryHandler.FromResult<IEnumerable<SiteModel>>(null);
        }

        /// <summary>
        /// Produces one entry per activity, keeping the order of sites, then locations, then
        /// activities.
        /// </summary>
        public IEnumerable<GroupedLocationActivities> GetGroupedLocationActivities(IEnumerable<SiteModel> sites)
        {
            var groupedLocationActivities = new List<GroupedLocationActivities>();

            // A null sequence gives an empty list, never null.
            if (sites == null)
                return groupedLocationActivities;

            foreach (var site in sites)
            {
                // Sites without locations and locations without activities add nothing.
                if (site.Locations == null) continue;

                foreach (var location in site.Locations)
                {
                    if (location.Activities == null)
                        continue;


                    // Each flag is checked against the entries already in the list. A site name is
                    // visible only if no earlier entry has that site id. A location name is
                    // compared by name across all sites, so a repeat name at a later site stays
                    // hidden.
                    groupedLocationActivities.AddRange(location.Activities.Select(a =>
                                                                                      new GroupedLocationActivities()
                                                                                      {
                                                                                          IsSiteNameVisible = !groupedLocationActivities.Select(x => x.SiteId).Contains(site.SiteId),
                                                                                          SiteId = site.SiteId,
                                                                                          SiteName = site.SiteTitle,
                                                                                          IsLocationNameVisible = !groupedLocationActivities.Select(x => x.LocationName).Contains(location.LocationName),
                                                                                          LocationName = location.LocationName,
                                                                                          Activity = a
                                                                                      }));
                }
            }

            return groupedLocationActivities;
        }

        /// <summary>
        /// True when the customer's roster version meets the minimum in
        /// MinimumShowOtherPeoplesGradeHealthRosterVersion.
        /// </summary>
        public bool CanShowOtherPeoplesGrade(Customer customer)
        {
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumShowOtherPeoplesGradeHealthRosterVersion);
        }

    }
}
