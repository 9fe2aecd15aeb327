using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// One section of the pages screen: its title, its pages, and the screen that lists all of
    /// them when there are more (none for a section without one).
    /// </summary>
    public class PagesGroup : List<UserPageSummary>
    {
        public PagesGroup(string name, IEnumerable<UserPageSummary> pages, string allPagesRoute)
            : base(pages)
        {
            Name = name;
            AllPagesRoute = allPagesRoute;
        }

        public string Name { get; }

        public string AllPagesRoute { get; }

        public bool HasAllPages => AllPagesRoute != null;
    }
}
