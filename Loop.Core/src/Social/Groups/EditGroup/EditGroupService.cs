/*
 * Renames a group and uploads its picture through the social API. Each call is routed through the
 * command handler, which turns the remote call into a CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.Groups.EditGroup
{
    public class EditGroupService : IEditGroupService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;

        public EditGroupService(
            ISocialApiClient socialApiClient,
            ICommandHandler commandHandler
        )
        {
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// Returns a CommandResult with no data, and newName is sent exactly as given.
        /// </summary>
        public async Task<CommandResult> EditGroupName(int groupId, string newName,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                        _socialApiClient.ChangeGroupDisplayName(groupId, newName, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The picture is sent as a base64 string, and the result carries whatever string the
        /// upload call returns.
        /// </summary>
        public async Task<CommandResult<string>> EditGroupPicture(
            int groupId,
            string base64Image,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.UploadGroupPhoto(groupId, base64Image, cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
