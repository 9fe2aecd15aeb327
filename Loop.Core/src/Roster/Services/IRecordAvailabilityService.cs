/*
 * Declares reads and commands for recorded availability. Callers can fetch recorded availability
 * over a date range, list availability type options, and add, edit or delete availabilities and
 * unavailabilities. Every member takes a Customer, and each command returns a CommandResult
 * wrapping a bool.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.RecordAvailability;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IRecordAvailabilityService
    {
        /// <summary>
        /// The cancellation token has no default here, so callers must pass one, even as null.
        /// </summary>
        Task<QueryResult<RecordedAvailability>> GetRecordedAvailabilities(bool refresh, Customer customer, DateTime from,
            DateTime to, CancellationToken? cancellationToken);

        /// <summary>
        /// Returns a bare List rather than a QueryResult.
        /// </summary>
        Task<List<AvailabilityTypeOption>> GetAvailabilityTypesAsync(Customer customer, CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> AddAvailabilityAsync(Customer customer, AvailabilityCommandDto availabilityCommand, CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> EditAvailabilityAsync(Customer customer, EditAvailabilityCommandDto editAvailabilityCommand, CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> EditUnavailabilityAsync(Customer customer, EditUnavailabilityCommandDto editUnavailabilityCommand, CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> DeleteAvailabilityAsync(Customer selectedCustomer, DeleteAvailabilityCommandDto availabilityCommand,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Deleting an unavailability takes the same DeleteAvailabilityCommandDto as deleting an
        /// availability, while the edits use separate DTO types.
        /// </summary>
        Task<CommandResult<bool>> DeleteUnAvailabilityAsync(Customer selectedCustomer, DeleteAvailabilityCommandDto availabilityCommand,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Reuses AvailabilityCommandDto, the same DTO type AddAvailabilityAsync takes.
        /// </summary>
        Task<CommandResult<bool>> AddUnAvailabilityAsync(Customer customer, AvailabilityCommandDto availabilityCommand, CancellationToken? cancellationToken = null);
    }
}
