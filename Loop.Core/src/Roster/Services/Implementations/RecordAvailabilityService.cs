/*
 * Reads and writes a customer's temporary-staff availability and unavailability entries through a
 * roster API client. Reads run through the query handler together with a cache policy, and writes
 * run through the command handler's HandleRemoteCommandAsync. Every method except the availability
 * type lookup first checks the customer's roster version, then sends the call to either the plain
 * endpoint or the Odata endpoint. Inbound DTOs are turned into API commands by the availabilities
 * mapper, and write responses are turned into CommandResult<bool> values by the command mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Services;
using Microsoft.Extensions.Logging;

namespace Loop.Core.Roster.Services.Implementations
{
    /// <summary>
    /// Holds only injected dependencies and a constant, so an instance keeps no state between calls
    /// and its methods have no required call order.
    /// </summary>
    public class RecordAvailabilityService : IRecordAvailabilityService
    {
        /// <summary>
        /// Receives each read delegate along with a cache policy and the DataSource the caller
        /// chose.
        /// </summary>
        private readonly IQueryHandler _queryHandler;
        /// <summary>
        /// Every write goes through this handler, which supplies both HandleRemoteCommandAsync and
        /// the FromResult fallback used when a result has no Data.
        /// </summary>
        private readonly ICommandHandler _commandHandler;
        /// <summary>
        /// Used only by the two read methods, to get the cache policy passed with each query; the
        /// write methods never touch it.
        /// </summary>
        private readonly ICachePolicyProvider _cacheRequestProvider;
        private readonly IRosterApiClient _rosterApiClient;
        /// <summary>
        /// Maps inbound command DTOs into API requests and maps read responses into models. Write
        /// responses go to the command mapper instead.
        /// </summary>
        private readonly IAvailabilitiesMapper _availabilitiesMapper;
        /// <summary>
        /// Converts the response of every write endpoint, plain or Odata, into the
        /// CommandResult&lt;bool&gt; that the command delegate returns.
        /// </summary>
        private readonly IRosterCommandMapper _rosterCommandMapper;
        /// <summary>
        /// In this class it is called only for the roster version check that picks the endpoint
        /// family.
        /// </summary>
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        /// <summary>
        /// Minimum roster version that has the non-Odata availability endpoints. It is passed as a
        /// string to CheckMinimumHealthRosterVersion, so its format must match what that check
        /// parses.
        /// </summary>
        private const string MinimumEacAvailabilitiesHealthrosterVersion = "11.3.4016.4";
        
        /// <summary>
        /// Stores the dependencies without null checks, so a missing one only shows up when a
        /// method first uses it.
        /// </summary>
        public RecordAvailabilityService(IQueryHandler queryHandler, ICommandHandler commandHandler,
            ICachePolicyProvider cacheRequestProvider, IRosterApiClient rosterApiClient,
            IAvailabilitiesMapper availabilitiesMapper, IRosterCommandMapper rosterCommandMapper,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _cacheRequestProvider = cacheRequestProvider;
            _rosterApiClient = rosterApiClient;
            _availabilitiesMapper = availabilitiesMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _employeeAccessClientService = employeeAccessClientService;
        }
        
        /// <summary>
        /// A null cancellationToken becomes default, a token that never cancels; every method here
        /// handles the token this way. If refresh is true the read asks for DataSource.Remote, and
        /// if false it asks for DataSource.Local. Both branches pass the same policy built from
        /// from and to, so the endpoint choice does not change which cache policy applies.
        /// </summary>
        public async Task<QueryResult<RecordedAvailability>> GetRecordedAvailabilities(bool refresh, Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            // When the customer's roster version is at least the minimum constant, the plain
            // endpoint is used; otherwise the Odata endpoint is used. Every write method below
            // repeats this same split, so a change to the version rule must be made in each of
            // them.
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                // Newer-version read. The raw response is given directly to
                // MapTempStaffAvailabilities with the customer.
                return await _queryHandler.HandleAsync(async () =>
                {
                    var response = await _rosterApiClient
                        .GetPersonTempStaffAvailabilitiesAsync(from, to, cancellationToken ?? default).ConfigureAwait(false);
     
                    return _availabilitiesMapper.MapTempStaffAvailabilities(
                        response, customer);
                }, _cacheRequestProvider.PersonTempStaffAvailabilities(from, to),
                    refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
            }
            
            // Older-version read. The Odata response is unwrapped with GetActualResult before
            // mapping. Because of the null-conditional, a null response reaches the mapper as null
            // and does not throw here.
            return await _queryHandler.HandleAsync(async () =>
            {
                var response = await _rosterApiClient
                    .GetPersonTempStaffAvailabilitiesAsyncOdata(from, to, cancellationToken ?? default).ConfigureAwait(false);
     
                return _availabilitiesMapper.MapTempStaffAvailabilities(
                    response?.GetActualResult(), customer);
            }, _cacheRequestProvider.PersonTempStaffAvailabilities(from, to),
                refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        /// <summary>
        /// Has no version check: the same option endpoint is used for every customer. It always
        /// asks for DataSource.Remote, so unlike GetRecordedAvailabilities the caller cannot
        /// request a local-only read.
        /// </summary>
        public async Task<List<AvailabilityTypeOption>> GetAvailabilityTypesAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleAsync(async () =>
            {
                // The first argument is passed as null, which applies no filter value.
                var response = await _rosterApiClient.GetAvailabilityTypeOptions(null, cancellationToken ?? default).ConfigureAwait(false);

                return _availabilitiesMapper.MapAvailabilityTypes(response);
            }, _cacheRequestProvider.HealthRosterAvailabilityTypes(), DataSource.Remote).ConfigureAwait(false);

            // Returns null rather than an empty list when the handler gives no result or no data,
            // so callers must check for null.
            return result?.Data?.ToList();
        }

        /// <summary>
        /// Adds availability occurrences. The DTO is mapped and sent inside the handler delegate,
        /// and the customer is used only to choose the endpoint.
        /// </summary>
        public async Task<CommandResult<bool>> AddAvailabilityAsync(Customer customer, AvailabilityCommandDto availabilityCommand, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                var addAvailabilityCommand = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    // Mapping runs inside the handler delegate, so a mapping exception goes
                    // through the same handling as a failed request.
                    var mappedCommand = _availabilitiesMapper.MapAddAvailabilityCommand(availabilityCommand);

                    var response = await _rosterApiClient
                        .AddTempStaffAvailabilityOccurrences(mappedCommand, cancellationToken ?? default)
                        .ConfigureAwait(false);
                    // The CommandResult<bool> built here becomes the Data of the handler result,
                    // which the return below prefers over the FromResult fallback.
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);
                // When the remote command yields Data, that result is returned. Otherwise,
                // including when the handler result itself is null, FromResult builds the returned
                // CommandResult from the wrapper. Every command method ends with this same
                // fallback.
                return addAvailabilityCommand?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(addAvailabilityCommand);
            }
            
            // Reached only when the version check fails. Both endpoints receive the output of the
            // same MapAddAvailabilityCommand call, so a change to that mapping affects both paths.
            var addAvailabilityOdataCommand = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapAddAvailabilityCommand(availabilityCommand);

                var response = await _rosterApiClient
                    .AddTempStaffAvailabilityOccurrencesOdata(mappedCommand, cancellationToken ?? default)
                    .ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            // Older-version path. The same mapped command is sent to the Odata endpoint, and the
            // result goes through the same fallback as above.
            return addAvailabilityOdataCommand?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(addAvailabilityOdataCommand);
        }

        /// <summary>
        /// Edits an availability entry. It has the same two-branch shape as AddAvailabilityAsync
        /// and uses MapEditAvailabilityCommand for both endpoints.
        /// </summary>
        public async Task<CommandResult<bool>> EditAvailabilityAsync(Customer customer, EditAvailabilityCommandDto editAvailabilityCommand, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                var editAvailabilityCommandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    // The mapping sits inside the delegate, so a mapping failure is handled by the
                    // command handler and is not thrown directly to the caller's code here.
                    var mappedCommand = _availabilitiesMapper.MapEditAvailabilityCommand(editAvailabilityCommand);
                    var response = await _rosterApiClient.EditTempStaffAvailability(mappedCommand, cancellationToken ?? default) .ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);

                return editAvailabilityCommandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(editAvailabilityCommandResult);
            }
            
            // Older-version edit. It differs from the branch above only in calling the Odata edit
            // endpoint.
            var editAvailabilityCommandOdataResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapEditAvailabilityCommand(editAvailabilityCommand);
                var response = await _rosterApiClient.EditTempStaffAvailabilityOdata(mappedCommand, cancellationToken ?? default) .ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);

            return editAvailabilityCommandOdataResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(editAvailabilityCommandOdataResult);
        }

        /// <summary>
        /// Edits an unavailability entry. The version check and result handling are the same as in
        /// EditAvailabilityAsync; only the mapper and endpoints differ.
        /// </summary>
        public async Task<CommandResult<bool>> EditUnavailabilityAsync(Customer customer, EditUnavailabilityCommandDto editUnavailabilityCommand, CancellationToken? cancellationToken = null)
        {
            // The customer decides only the endpoint. The edit DTO alone supplies the request
            // content.
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                var editUnavailabilityCommandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    var mappedCommand = _availabilitiesMapper.MapEditUnavailabilityCommand(editUnavailabilityCommand);
                    var response = await _rosterApiClient.EditTempStaffUnAvailability(mappedCommand, cancellationToken ?? default) .ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);

                return editUnavailabilityCommandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(editUnavailabilityCommandResult);
            }
            
            // Older-version path. The same MapEditUnavailabilityCommand call builds the request,
            // which then goes to the Odata unavailability edit endpoint.
            var editUnavailabilityCommandOdataResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapEditUnavailabilityCommand(editUnavailabilityCommand);
                var response = await _rosterApiClient.EditTempStaffUnAvailabilityOdata(mappedCommand, cancellationToken ?? default) .ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);

            return editUnavailabilityCommandOdataResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(editUnavailabilityCommandOdataResult);
        }

        /// <summary>
        /// The customer parameter here is named selectedCustomer, but it is used only for the
        /// version check, just as in the other methods.
        /// </summary>
        public async Task<CommandResult<bool>> DeleteAvailabilityAsync(Customer selectedCustomer, DeleteAvailabilityCommandDto availabilityCommand, CancellationToken? cancellationToken = null)
        {
            // Only selectedCustomer's roster version is checked. availabilityCommand is the sole
            // source of the removal request.
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(selectedCustomer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                var deleteAvailabilityCommandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    // Delete requests come from MapDeleteAvailabilityCommand, unlike
                    // DeleteUnAvailabilityAsync, which maps the same DTO type differently.
                    var mappedCommand = _availabilitiesMapper.MapDeleteAvailabilityCommand(availabilityCommand);
                    var response = await _rosterApiClient.RemoveTempStaffAvailability(mappedCommand, cancellationToken ?? default).ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);

                return deleteAvailabilityCommandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(deleteAvailabilityCommandResult);
            }
            
            // Older-version removal through the Odata endpoint, with the same mapper call and the
            // same result fallback as the branch above.
            var deleteAvailabilityCommandOdataResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapDeleteAvailabilityCommand(availabilityCommand);
                var response = await _rosterApiClient.RemoveTempStaffAvailabilityOdata(mappedCommand, cancellationToken ?? default).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);

            return deleteAvailabilityCommandOdataResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(deleteAvailabilityCommandOdataResult);
        }
        
        /// <summary>
        /// Takes a DeleteAvailabilityCommandDto, the same type as DeleteAvailabilityAsync. The
        /// difference is that this method maps it with MapDeleteUnAvailabilityCommand and sends it
        /// to the unavailability endpoints.
        /// </summary>
        public async Task<CommandResult<bool>> DeleteUnAvailabilityAsync(Customer selectedCustomer, DeleteAvailabilityCommandDto deleteAvailabilityCommand, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(selectedCustomer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                // Newer-version path. The request is built by MapDeleteUnAvailabilityCommand and
                // sent to the plain unavailability removal endpoint.
                var deleteUnAvailabilityCommandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    var mappedCommand = _availabilitiesMapper.MapDeleteUnAvailabilityCommand(deleteAvailabilityCommand);
                    var response = await _rosterApiClient.RemoveTempStaffUnAvailability(mappedCommand, cancellationToken ?? default).ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);

                return deleteUnAvailabilityCommandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(deleteUnAvailabilityCommandResult);
            }
            
            
            // Older-version path. The same mapper output goes to the Odata unavailability removal
            // endpoint.
            var deleteUnAvailabilityCommandOdataResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapDeleteUnAvailabilityCommand(deleteAvailabilityCommand);
                var response = await _rosterApiClient.RemoveTempStaffUnAvailabilityOdata(mappedCommand, cancellationToken ?? default).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);

            return deleteUnAvailabilityCommandOdataResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(deleteUnAvailabilityCommandOdataResult);
        }

        /// <summary>
        /// Takes an AvailabilityCommandDto, the same input type as AddAvailabilityAsync. The
        /// difference is that this method maps it with MapAddUnAvailability and sends it to the
        /// unavailability occurrence endpoints.
        /// </summary>
        public async Task<CommandResult<bool>> AddUnAvailabilityAsync(Customer customer, AvailabilityCommandDto availabilityCommand, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailabilitiesHealthrosterVersion))
            {
                // In this method the newer-version handler result is held in
                // addUnAvailabilityCommand and the Odata one in addUnAvailabilityCommandResult.
                // Each return uses the variable from its own branch.
                var addUnAvailabilityCommand = await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    // MapAddUnAvailability maps the same AvailabilityCommandDto that
                    // AddAvailabilityAsync maps with MapAddAvailabilityCommand, so the DTO type
                    // alone does not tell which kind of entry is created.
                    var mappedCommand = _availabilitiesMapper.MapAddUnAvailability(availabilityCommand);
                    var response = await _rosterApiClient
                        .AddTempStaffUnAvailabilityOccurrences(mappedCommand, cancellationToken ?? default)
                        .ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(response);
                }).ConfigureAwait(false);
                return addUnAvailabilityCommand?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(addUnAvailabilityCommand);
            }

            // Older-version path. The mapped unavailability command goes to the Odata occurrence
            // endpoint.
            var addUnAvailabilityCommandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var mappedCommand = _availabilitiesMapper.MapAddUnAvailability(availabilityCommand);
                var response = await _rosterApiClient
                    .AddTempStaffUnAvailabilityOccurrencesOdata(mappedCommand, cancellationToken ?? default)
                    .ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            // As in every other write, Data is returned when it is present; otherwise the handler
            // result, even a null one, is passed to FromResult.
            return addUnAvailabilityCommandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(addUnAvailabilityCommandResult);
        }
    }
}
