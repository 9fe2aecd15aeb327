/*
 * Reads the location roster of sites for a customer on one date, groups the sites' activities, and
 * answers whether other people's grades can be shown.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Location;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ILocationRosterService
    {
        /// <summary>
        /// refresh is the first parameter and has no default, while the token is optional.
        /// </summary>
        Task<QueryResult<IEnumerable<SiteModel>>> GetLocationRosterAsync(bool refresh, Customer customer, DateTime on, CancellationToken? cancellationToken = null);
        IEnumerable<GroupedLocationActivities> GetGroupedLocationActivities(IEnumerable<SiteModel> sites);
        bool CanShowOtherPeoplesGrade(Customer customer);
    }
}
