using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Options sheet for one comment: remove and report go back to the comments screen as
    /// SelectedPostCommentOption (a PostOptions member); copying is done here.
    /// </summary>
    public class PostCommentOptionsPopupViewModel : PostOptionsPopupViewModel
    {
        public PostCommentOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override string SelectedOptionKey => NavigationParameterKeys.SelectedPostCommentOption;

        protected override void SetAvailableOptions(INavigationParameters parameters)
        {
            IsRemoveAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanRemoveComment);
            IsReportAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanReportComment);
        }
    }
}
