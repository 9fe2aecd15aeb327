/*
 * Builds a files provider for one group, wiring in the shared group service and a list of sort
 * options from the sort options provider.
 */
using Loop.Core.Social.PostedAttachments.Files;

namespace Loop.Core.Social.Groups.Attachments.Files
{
    public class GroupFilesProviderFactory : IGroupFilesProviderFactory
    {
        private readonly IGroupService _groupService;
        private readonly IPostedFilesSortOptionsProvider _groupFilesSortOptionsProvider;

        public GroupFilesProviderFactory(IGroupService groupService, IPostedFilesSortOptionsProvider groupFilesSortOptionsProvider)
        {
            _groupService = groupService;
            _groupFilesSortOptionsProvider = groupFilesSortOptionsProvider;
        }

        /// <summary>
        /// Sets all three properties that GroupFilesProvider needs before GetFiles can run.
        /// </summary>
        public IGroupFilesProvider Create(int groupId)
        {
            var provider = new GroupFilesProvider
            {
                Client = _groupService,
                GroupId = groupId,
                SortOptions = _groupFilesSortOptionsProvider.Provide()
            };

            return provider;
        }
    }
}
