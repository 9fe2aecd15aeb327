/*
 * Records an attendance event for a person at a given time, and reads the latest attendance event
 * for a date, through the roster API. The record call is wrapped in the command handler and the
 * read in the query handler, so remote failures are turned into result objects. Mappers sit on
 * both sides of each call: they build the API command from the inputs and convert the API response
 * into the app's result types.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.TimeClocks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class TimeClockService : ITimeClockService
    {
        private readonly ICommandHandler _commandHandler;
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly ITimeClockMapper _timeClockMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;

        public TimeClockService(ICommandHandler commandHandler, IQueryHandler queryHandler, IRosterApiClient rosterApiClient, ITimeClockMapper timeClockMapper, IRosterCommandMapper rosterCommandMapper)
        {
            _commandHandler = commandHandler;
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _timeClockMapper = timeClockMapper;
            _rosterCommandMapper = rosterCommandMapper;
        }

        public async Task<CommandResult<bool>> ProcessAttendanceEventAsync(Customer customer, DateTime eventTime, int personId, CancellationToken? cancellationToken = null)
        {
            // Results are nested two deep: the handler's result wraps the mapper's
            // CommandResult<bool>, so commandResult.Data is itself the result meant for the
            // caller.
            var commandResult =  await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                // The mapper builds the API command from only the event time and person id.
                var proccessAttendanceEventCommand = _timeClockMapper.MapProccessAttendanceEventCommand(eventTime, personId);
                var result = await _rosterApiClient.ProcessAttendanceEvent(proccessAttendanceEventCommand, cancellationToken ?? default(CancellationToken)).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            // When the handler returns no inner result, its failure is returned instead of null.
            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// The handler's QueryResult is returned as is, and a null API response reaches the mapper
        /// as null through the null-conditional.
        /// </summary>
        public async Task<QueryResult<PersonAttendanceEvent>> LatestAttendanceEvent(Customer customer, DateTime dateTime, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.GetLatestAttendanceEvent(dateTime, cancellationToken ?? default(CancellationToken)).ConfigureAwait(false);
                return _timeClockMapper.MapLatestAttendanceEvent(response?.GetActualResult());
            }).ConfigureAwait(false);
        }

    }
}
