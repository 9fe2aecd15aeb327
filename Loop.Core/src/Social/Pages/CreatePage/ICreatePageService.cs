/*
 * Declares creating a page from a CreatePageDto; the CommandResult carries a
 * UserPageTimelineSummary.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.CreatePage
{
    public interface ICreatePageService
    {
        Task<CommandResult<UserPageTimelineSummary>> CreatePageAsync(CreatePageDto createPageDto, CancellationToken? cancellationToken = null);
    }
}
