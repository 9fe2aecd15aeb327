/*
 * Declares group creation from a CreateGroupDto, which returns an ApiGroup inside a command
 * result.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.CreateGroup
{
    public interface ICreateGroupService
    {
        Task<CommandResult<ApiGroup>> CreateGroup(CreateGroupDto createGroupDto, CancellationToken? cancellationToken = null);
    }
}
