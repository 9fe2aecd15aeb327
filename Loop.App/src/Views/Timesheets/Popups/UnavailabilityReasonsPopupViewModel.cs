/*
 * Shows a list of unavailability reasons received as a navigation parameter and lets the user pick
 * one or cancel. OnNavigatedTo loads the list on a new navigation and then sets CanNavigate to
 * true. Both commands set it to false while they navigate, so repeated taps are blocked. Selecting
 * a reason makes it the only selected item and navigates back with it. Cancel goes back without a
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.App.Views.Timesheets.Popups
{
    public class UnavailabilityReasonsPopupViewModel : BasePopupViewModel, IUnavailabilityReasonsPopupViewModel
    {
        private List<UnavailabilityReason> _unavailabilityReasons;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand<UnavailabilityReason> _selectReasonCommand;

        public UnavailabilityReasonsPopupViewModel(
            IUnavailabilityReasonsPopupPresenter presenter,
            IUnavailabilityReasonsPopupNavigator navigator,
            ICancellationTokenManager cancellationTokenManager)
            : base(cancellationTokenManager)
        {

            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
        }

        public IUnavailabilityReasonsPopupPresenter Presenter { get; }
        public IUnavailabilityReasonsPopupNavigator Navigator { get; }

        /// <summary>
        /// Created on first access. It can execute only while CanNavigate is true, and it is
        /// re-checked whenever CanNavigate changes.
        /// </summary>
        public IAsyncCommand<UnavailabilityReason> SelectReasonCommand =>
                _selectReasonCommand ?? (_selectReasonCommand = new AsyncCommand<UnavailabilityReason>(
                    async (model) => { await SelectReason(model); },
                    (model) => CanNavigate).ObservesProperty(() => CanNavigate));

        public IAsyncCommand CancelCommand =>
                _cancelCommand ?? (_cancelCommand = new AsyncCommand(
                    async () => { await Cancel(); }));

        public List<UnavailabilityReason> UnavailabilityReasons
        {
            get => _unavailabilityReasons;
            set => SetProperty(ref _unavailabilityReasons, value);
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // On other navigation modes, such as returning to this popup, the existing list is
            // kept. If the key is absent, the list also stays as it was.
            if (parameters.GetNavigationMode() == NavigationMode.New)
                if (parameters.TryGetValue("UnavailabilityReasons", out List<UnavailabilityReason> model))
                {
                    UnavailabilityReasons = model;
                }

            // Set even when no list was loaded, so the commands are enabled again after any
            // navigation to this popup.
            CanNavigate = true;
        }

        private async Task SelectReason(UnavailabilityReason reason)
        {
            CanNavigate = false;
            
            // Clears any earlier selection first, so at most one reason has IsSelected set.
            // UnavailabilityReasons must not be null here, or the Where call throws.
            foreach (var unavailabilityReason in UnavailabilityReasons.Where(unavailabilityReason => unavailabilityReason.IsSelected))
            {
                unavailabilityReason.IsSelected = false;
            }

            reason.IsSelected = true;
            
            // The chosen reason is returned to the previous page as the navigation result.
            await Navigator.NavigateBack(reason);

            CanNavigate = true;
        }
        
        private async Task Cancel()
        {
            // Blocks further command taps while the popup is closing.
            CanNavigate = false;
            IsBusy = true;
            await Navigator.GoBack();
            CanNavigate = true;
        }
    }
}
