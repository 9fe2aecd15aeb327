/*
 * Declares creating an IPageFilesProvider that is bound to one page id.
 */
namespace Loop.Core.Social.Pages.Attachments.Files
{
    public interface IPageFilesProviderFactory
    {
        IPageFilesProvider Create(int pageId);
    }
}
