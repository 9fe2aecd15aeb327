using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    /// <summary>
    /// Popup listing allowance reasons; the list arrives as a navigation parameter and the chosen
    /// reason is returned through the navigator.
    /// </summary>
    public class AllowanceReasonsPopupViewModel : BasePopupViewModel, IAllowanceReasonsPopupViewModel
    {
        private List<AllowanceReason> _allowanceReasons;

        private IAsyncCommand _cancelCommand;

        public AllowanceReasonsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IAllowanceReasonsPopupPresenter presenter,
            IAllowanceReasonsPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IAllowanceReasonsPopupPresenter Presenter { get; }
        public IAllowanceReasonsPopupNavigator Navigator { get; }

        public List<AllowanceReason> AllowanceReasons
        {
            get { return _allowanceReasons; }
            set { SetProperty(ref _allowanceReasons, value); }
        }

        private IAsyncCommand<AllowanceReason> _selectReasonCommand;
        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () =>
        await Cancel()));

        public IAsyncCommand<AllowanceReason> SelectReasonCommand => _selectReasonCommand ?? (_selectReasonCommand =
            new AsyncCommand<AllowanceReason>(async (reason) => await SelectReason(reason), (reason) => true));

        /// <summary>
        /// The list is replaced only when the parameter is present, otherwise the previous list
        /// stays.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceReasons, out List<AllowanceReason> reasons))
            {
                AllowanceReasons = reasons;
            }
        }

        /// <summary>
        /// CanNavigate is cleared during the navigation to block a second selection; IsBusy stays
        /// true afterwards.
        /// </summary>
        private async Task SelectReason(AllowanceReason reason)
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.NavigateBack(reason);

            CanNavigate = true;
        }

        /// <summary>
        /// After ConfigureAwait(false) the flag is set on whichever thread finishes the navigation.
        /// </summary>
        private async Task Cancel()
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.GoBack().ConfigureAwait(false);

            CanNavigate = true;
        }
    }
}
