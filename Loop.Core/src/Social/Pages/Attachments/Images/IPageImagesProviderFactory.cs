/*
 * Declares creating an IPageImagesProvider that is bound to one page id.
 */
namespace Loop.Core.Social.Pages.Attachments.Images
{
    public interface IPageImagesProviderFactory
    {
        IPageImagesProvider Create(int pageId);
    }
}
