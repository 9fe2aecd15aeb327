/*
 * Builds an images provider for one group from the shared group service and the images sort
 * options provider. It sets everything the provider needs before it loads pages.
 */
using Loop.Core.Social.PostedAttachments.Images;

namespace Loop.Core.Social.Groups.Attachments.Images
{
    public class GroupImagesProviderFactory : IGroupImagesProviderFactory
    {
        private readonly IGroupService _groupService;
        private readonly IPostedImagesSortOptionsProvider _groupImagesSortOptionsProvider;

        public GroupImagesProviderFactory(
            IGroupService groupService,
            IPostedImagesSortOptionsProvider groupImagesSortOptionsProvider)
        {
            _groupService = groupService;
            _groupImagesSortOptionsProvider = groupImagesSortOptionsProvider;
        }

        /// <summary>
        /// Sort options come from Provide on each call, and the provider orders by the first one
        /// marked Selected.
        /// </summary>
        public IGroupImagesProvider Create(int groupId)
        {
            var provider = new GroupImagesProvider
            {
                Service = _groupService,
                GroupId = groupId,
                SortOptions = _groupImagesSortOptionsProvider.Provide()
            };

            return provider;
        }
    }
}
