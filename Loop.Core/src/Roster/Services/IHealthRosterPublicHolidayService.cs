/*
 * Looks up public holidays for a customer, either the full list or the holiday for one date, and
 * wraps each in a QueryResult.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IHealthRosterPublicHolidayService
    {
        /// <summary>
        /// refresh has no default here, so every caller must choose it.
        /// </summary>
        Task<QueryResult<List<PublicHoliday>>> GetPublicHolidaysAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = null);
        Task<QueryResult<PublicHoliday>> GetPublicHolidayForDateAsync(Customer customer, DateTime date, CancellationToken? cancellationToken = null);
    }
}
