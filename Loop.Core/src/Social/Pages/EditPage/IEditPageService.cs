/*
 * Declares editing a page from an EditPageDto, which returns a CommandResult<bool>. It also
 * declares queries, keyed by page id, for the page's PageSettings and for its admins as
 * UserProfileSummary values.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages.EditPage
{
    public interface IEditPageService
    {
        Task<CommandResult<bool>> EditPageAsync(EditPageDto editPageDto, CancellationToken? cancellationToken = null);
        Task<QueryResult<PageSettings>> GetPageSettingsAsync(int pageId, CancellationToken? cancellationToken = null);

        Task<QueryResult<IEnumerable<UserProfileSummary>>> GetPageAdminsAsync(
            int pageId,
            CancellationToken? cancellationToken = null);
    }
}
