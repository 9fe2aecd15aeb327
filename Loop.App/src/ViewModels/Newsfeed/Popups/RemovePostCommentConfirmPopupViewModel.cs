using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Asks before a comment is removed; the comments screen removes it when it gets Confirmed
    /// back, as a post's confirmation does.
    /// </summary>
    public class RemovePostCommentConfirmPopupViewModel : PostRemoveConfirmPopupViewModel
    {
        public RemovePostCommentConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
