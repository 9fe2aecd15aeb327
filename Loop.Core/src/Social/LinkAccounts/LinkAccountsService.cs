/*
 * Links or unlinks accounts. Each method builds its DTO through the factory, posts it as UTF-8
 * JSON to a relative route on the social API client, and runs that request through the command
 * handler. When the result succeeds and carries a user identification, that identification is
 * handed to the user context before the result is returned. Failed results, and successful ones
 * without an identification, come back as they are and leave the user context untouched.
 */
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Newtonsoft.Json;

namespace Loop.Core.Social.LinkAccounts
{
    public class LinkAccountsService : ILinkAccountsService
    {
        private readonly ILinkAccountsDtoFactory _linkAccountsDtoFactory;
        private readonly ISocialApiClient _socialApiClient;
        private readonly IUserContext _userContext;
        private readonly ICommandHandler _commandHandler;

        public LinkAccountsService(ILinkAccountsDtoFactory linkAccountsDtoFactory, ISocialApiClient socialEngagementApiClient,IUserContext userContext,ICommandHandler commandHandler)
        {
            _linkAccountsDtoFactory = linkAccountsDtoFactory;
            _socialApiClient = socialEngagementApiClient;
            _userContext = userContext;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult<LinkAccountsResponseDto>> LinkAccountsAsync(string customerCode, string username, string password, CancellationToken? cancellationToken = null)
        {
            // The DTO is built once, outside the delegate; the delegate only serializes it.
            var linkAccountsDto = _linkAccountsDtoFactory.CreateItem(customerCode, username, password);
            var linkAccountsResponse = await _commandHandler.HandleRemoteCommandAsync(async() =>
            {
                // Creating the request inside the delegate gives every run of the delegate its own
                // HttpRequestMessage.
                var request = new HttpRequestMessage(HttpMethod.Post, $"LinkAccounts");
                request.Content = new StringContent(
                    JsonConvert.SerializeObject(linkAccountsDto),
                    Encoding.UTF8,
                    "application/json"
                );
                return await _socialApiClient.ProcessRequest<LinkAccountsResponseDto>(request, cancellationToken).ConfigureAwait(false);
            }).ConfigureAwait(false);
            // Only a successful result whose Data and UserIdentification are both non-null
            // triggers the update; the Data?. check keeps a null Data from throwing.
            if (linkAccountsResponse.IsSuccess)
            {
                //Here we would need to do some post processing work in case we were successful.
                //Let's for example  re-accept the identification from the API.
                if (linkAccountsResponse.Data?.UserIdentification != null)
                {
                    // Awaited before returning, so when callers get the result the user context
                    // has already accepted the identification.
                    await _userContext.AcceptIdentificationAsync(linkAccountsResponse.Data.UserIdentification).ConfigureAwait(false);
                }
            }
            return linkAccountsResponse;
        }
        public async Task<CommandResult<UnLinkAccountsResponseDto>> UnLinkAccountsAsync(string customerCode, string username, string password, CancellationToken? cancellationToken = null)
        {
            var unLinkAccountsDto = _linkAccountsDtoFactory.CreateUnLinkItem(customerCode, username, password);
            var unLinkAccountsResponse = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                // Same flow as LinkAccountsAsync, using the unlink DTO and the
                // LinkAccounts/UnLinkAccount route.
                var request = new HttpRequestMessage(HttpMethod.Post, $"LinkAccounts/UnLinkAccount");
                request.Content = new StringContent(
                    JsonConvert.SerializeObject(unLinkAccountsDto),
                    Encoding.UTF8,
                    "application/json"
                );
                return await _socialApiClient.ProcessRequest<UnLinkAccountsResponseDto>(request, cancellationToken).ConfigureAwait(false);
            }).ConfigureAwait(false);
            if (unLinkAccountsResponse.IsSuccess)
            {
                //Here we would need to do some post processing work in case we were successful.
                //Let's for example  re-accept the identification from the API.
                if (unLinkAccountsResponse.Data?.UserIdentification != null)
                {
                    // As in LinkAccountsAsync, a returned identification is accepted by the user
                    // context before the result is returned.
                    await _userContext.AcceptIdentificationAsync(unLinkAccountsResponse.Data.UserIdentification).ConfigureAwait(false);
                }
            }
            return unLinkAccountsResponse;
        }
    }

}
