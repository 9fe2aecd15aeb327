/*
 * Edits a page and reads the data a page editor needs: the page settings and the admin list. The
 * change goes through the command handler, which gives a CommandResult. The two reads go through
 * the query handler, which gives QueryResults. Each method makes a single API-client call and adds
 * no logic of its own.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages.EditPage
{
    public class EditPageService : IEditPageService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public EditPageService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// The result carries a bool from the API client, wrapped with any errors the command
        /// handler records.
        /// </summary>
        public async Task<CommandResult<bool>> EditPageAsync(EditPageDto editPageDto, CancellationToken? cancellationToken = default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.EditPage(editPageDto, cancellationToken)).ConfigureAwait(false);
        }
        /// <summary>
        /// The API call is passed as a lambda, so the query handler invokes it and wraps its
        /// outcome in a QueryResult.
        /// </summary>
        public async Task<QueryResult<PageSettings>> GetPageSettingsAsync(int pageId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageSettings(pageId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<IEnumerable<UserProfileSummary>>> GetPageAdminsAsync(int pageId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageAdmins(pageId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
