/*
 * Creates a group by passing the request to the social API through the command handler, which
 * returns the new group in a CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.CreateGroup
{
    public class CreateGroupService : ICreateGroupService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;

        public CreateGroupService(
            ISocialApiClient socialApiClient,
            ICommandHandler commandHandler
        )
        {
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// The DTO and token go to the API client unchanged, and nothing is checked here.
        /// </summary>
        public async Task<CommandResult<ApiGroup>> CreateGroup(CreateGroupDto createGroupDto,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.CreateNewGroup(createGroupDto, cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
