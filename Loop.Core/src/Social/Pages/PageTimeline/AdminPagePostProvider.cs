/*
 * Lets the admin side reuse the page post provider by handing an admin posts service to the base,
 * with no other logic.
 */
using Loop.Core.Social.AdminPanel.Pages;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class AdminPagePostProvider : PagePostProvider, IAdminPagePostProvider
    {
        /// <summary>
        /// The admin service is passed as the base's posts service, so all base behavior runs
        /// against it.
        /// </summary>
        public AdminPagePostProvider(IAdminPagePostsService pagePostsService, IPagesService pagesService, IUserContext userContext) : base(pagePostsService, pagesService, userContext)
        {
        }
    }
}
