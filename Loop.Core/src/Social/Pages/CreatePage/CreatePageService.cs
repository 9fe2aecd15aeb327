/*
 * Creates a new page by sending the DTO to the social API client. The call runs inside the command
 * handler, which turns the outcome into a CommandResult carrying the created page's timeline
 * summary.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.CreatePage
{
    public class CreatePageService: ICreatePageService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;

        public CreatePageService(ISocialApiClient socialApiClient, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult<UserPageTimelineSummary>> CreatePageAsync(CreatePageDto createPageDto, CancellationToken? cancellationToken = default)
        {
            // The API call is passed as a delegate, so the handler decides when to invoke it.
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.CreatePage(createPageDto, cancellationToken)).ConfigureAwait(false);
        }
    }
}
