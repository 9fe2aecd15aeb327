/*
 * Reads or saves one group's mute settings. Each method hands a single social API call to the
 * query or command handler, which turns it into a QueryResult or CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.MuteSettings
{
    /// <summary>
    /// Reads and saves a group's mute settings through the social API.
    /// </summary>
    public class MuteSettingsService : IMuteSettingsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public MuteSettingsService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// The group id goes to the API unchanged, and the handler's result is returned as it is.
        /// </summary>
        public async Task<QueryResult<Dto.MuteSettings>> GetMuteSettingsAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetMuteSettings(groupId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// The API call runs inside the command handler. The CommandResult carries the MuteSettings
        /// object that the call returns.
        /// </summary>
        public async Task<CommandResult<Dto.MuteSettings>> PostMuteSettingsAsync(Dto.MuteSettings settings, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PostMuteSettings(settings, cancellationToken)).ConfigureAwait(false);
        }
    }
}
