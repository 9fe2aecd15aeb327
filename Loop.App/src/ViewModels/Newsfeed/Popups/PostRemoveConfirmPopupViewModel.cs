using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Asks before a post is removed; the screen below removes it when it gets Confirmed back.
    /// </summary>
    public class PostRemoveConfirmPopupViewModel : BasePopupViewModel
    {
        public PostRemoveConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
