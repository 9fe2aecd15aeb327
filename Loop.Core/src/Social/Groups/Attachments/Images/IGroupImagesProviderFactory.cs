/*
 * Creates an image provider bound to a single group's ID.
 */
namespace Loop.Core.Social.Groups.Attachments.Images
{
    public interface IGroupImagesProviderFactory
    {
        IGroupImagesProvider Create(int groupId);
    }
}
