/*
 * Confirms a group post removal by closing with both the RemoveGroupPost and Confirmed keys set to
 * true.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// Confirms removing a group post; the newsfeed below removes the post it selected.
    /// </summary>
    public class RemoveGroupPostConfirmPopupViewModel : BasePopupViewModel
    {
        public RemoveGroupPostConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// The incoming parameters are ignored. The post options popup only checks that
        /// RemoveGroupPost is present before passing these on.
        /// </summary>
        protected override Task ConfirmAsync(INavigationParameters navigationParameters) => CloseAsync(new NavigationParameters
        {
            { NavigationParameterKeys.RemoveGroupPost, true },
            { NavigationParameterKeys.Confirmed, true }
        });
    }
}
