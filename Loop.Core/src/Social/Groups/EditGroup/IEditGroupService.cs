/*
 * Declares group edits: renaming a group, and replacing its picture from a base64 image string,
 * which returns a string inside the command result.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.Groups.EditGroup
{
    public interface IEditGroupService
    {
        Task<CommandResult> EditGroupName(int groupId, string newName,
            CancellationToken? cancellationToken = null);

        Task<CommandResult<string>> EditGroupPicture(int groupId, string base64Image,
            CancellationToken? cancellationToken = null);
    }
}
