/*
 * Backs the popup that lists cancel reasons for a bank duty and returns the user's pick to the
 * cancel-duty popup. OnNavigatedTo takes the reasons, the current reason and the duty from the
 * parameters. It copies the reasons into Reasons and scrolls the list to the current reason.
 * SelectReasonCommand marks the tapped reason and navigates to the cancel-duty popup with it and
 * the same duty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class CancelDutyReasonsPopupViewModel : BasePopupViewModel, ICollectionViewAware
    {
        private List<CancelDutyReason> _reasons;
        private IAsyncCommand<CancelDutyReason> _selectReasonCommand;
        private DutyModel _bankDuty;

        public CancelDutyReasonsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// Must be assigned before OnNavigatedTo runs with a selected reason, because the scroll
        /// goes through its View.
        /// </summary>
        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public List<CancelDutyReason> Reasons
        {
            get => _reasons;
            set => SetProperty(ref _reasons, value);
        }

        public IAsyncCommand<CancelDutyReason> SelectReasonCommand => _selectReasonCommand ?? (_selectReasonCommand = new AsyncCommand<CancelDutyReason>(async arg => await SelectReasonAsync(arg), arg => CanNavigate)
            .ObservesProperty(() => CanNavigate));

        public override void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            var reasons = navigationParameters.GetValue<List<CancelDutyReason>>(NavigationParameterKeys.CancelBookingReasons);
            var selectedReason = navigationParameters.GetValue<CancelDutyReason>(NavigationParameterKeys.SelectedCancelBookingReason);
            _bankDuty = navigationParameters.GetValue<DutyModel>(NavigationParameterKeys.BankDuty);

            // Builds a new list holding the same reason objects. Setting IsSelected here therefore
            // also changes the objects in the caller's list.
            Reasons = reasons?.Select(x => x).ToList();

            if (selectedReason != null)
            {
                // IndexOf uses the list's equality lookup, and -1 is the group index for an
                // ungrouped list. The item is centred without animation, and a null Reasons list
                // falls back to index 0.
                CollectionViewContainer.View.ScrollTo(Reasons?.IndexOf(selectedReason) ?? 0, -1, ScrollToPosition.Center, false);
            }
        }

        private async Task SelectReasonAsync(CancelDutyReason reason)
        {
            CanNavigate = false;

            // This flag is on the shared reason object that the caller stores as its current
            // reason.
            reason.IsSelected = true;

            // The duty is passed back with the reason, so the cancel-duty popup keeps the duty it
            // was showing.
            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.BankDuty, _bankDuty },
                { NavigationParameterKeys.SelectedCancelBookingReason, reason },
            };

            await PopupNavigationService.NavigateAsync(NavigationRoutes.CancelDutyPopUp, navigationParameters);

            CanNavigate = true;
        }
    }
}
