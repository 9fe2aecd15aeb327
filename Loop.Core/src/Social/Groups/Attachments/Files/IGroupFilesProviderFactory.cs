/*
 * Creates a file provider bound to a single group's ID.
 */
namespace Loop.Core.Social.Groups.Attachments.Files
{
    public interface IGroupFilesProviderFactory
    {
        IGroupFilesProvider Create(int groupId);
    }
}
