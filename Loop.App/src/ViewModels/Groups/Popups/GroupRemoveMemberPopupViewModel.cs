using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// Offers to remove a person from a group (or from its admins). Removing asks for
    /// confirmation; the confirmation's answer is handed on to the members below.
    /// </summary>
    public class GroupRemoveMemberPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private bool _isAdmin;
        private IAsyncCommand _removeMemberCommand;

        public GroupRemoveMemberPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// The person's name.
        /// </summary>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Whether the person is removed from the admins rather than from the group.
        /// </summary>
        public bool IsAdmin
        {
            get => _isAdmin;
            set => SetProperty(ref _isAdmin, value);
        }

        public IAsyncCommand RemoveMemberCommand => _removeMemberCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.GroupRemoveMemberConfirmationPopup),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
                IsAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            }
            else if (parameters.ContainsKey(NavigationParameterKeys.Remove))
            {
                await CloseAsync(parameters);
            }
        }
    }
}
