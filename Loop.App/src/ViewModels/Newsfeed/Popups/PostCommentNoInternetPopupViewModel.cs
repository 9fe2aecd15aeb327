using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Tells that a comment can't be sent without a connection; closing is all it does.
    /// </summary>
    public class PostCommentNoInternetPopupViewModel : BasePopupViewModel
    {
        public PostCommentNoInternetPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
