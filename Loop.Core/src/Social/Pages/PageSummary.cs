/*
 * Holds a page's image URL, its name and a flag marking it as the viewer's own page, as an
 * ObservableObject.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Pages
{
    public class PageSummary : ObservableObject
    {
        public string ImageUrl { get; set; }

        public string PageName { get; set; }

        public bool IsMyPage { get; set; }
    }
}
