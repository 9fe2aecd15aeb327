using Loop.App.ViewModels.Pages.Popups;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// Confirms removing a person from a group: as confirming a page admin's removal, it closes
    /// with Remove.
    /// </summary>
    public class GroupRemoveMemberConfirmationPopupViewModel : PageRemoveAdminConfirmationPopupViewModel
    {
        public GroupRemoveMemberConfirmationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
