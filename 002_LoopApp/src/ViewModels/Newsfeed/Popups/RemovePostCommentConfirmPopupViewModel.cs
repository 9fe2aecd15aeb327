using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Asks before a comment is removed; the comments screen removes it when it gets Confirmed back.
    /// </summary>
    public class RemovePostCommentConfirmPopupViewModel : BasePopupViewModel
    {
        public RemovePostCommentConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
