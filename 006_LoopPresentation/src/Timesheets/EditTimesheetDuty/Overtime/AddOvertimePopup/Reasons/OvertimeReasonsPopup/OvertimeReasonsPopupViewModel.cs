using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    /// <summary>
    /// Popup listing overtime reasons; the list arrives as a navigation parameter and the chosen
    /// reason is returned through the navigator.
    /// </summary>
    public class OvertimeReasonsPopupViewModel : BasePopupViewModel, IOvertimeReasonsPopupViewModel
    {
        private IList<OvertimeReason> _overtimeReasons;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand<OvertimeReason> _selectReasonCommand;

        public OvertimeReasonsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IOvertimeReasonsPopupPresenter presenter,
            IOvertimeReasonsPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IOvertimeReasonsPopupPresenter Presenter { get; }
        public IOvertimeReasonsPopupNavigator Navigator { get; }

        public IList<OvertimeReason> OvertimeReasons
        {
            get => _overtimeReasons;
            set => SetProperty(ref _overtimeReasons, value);
        }

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(Cancel);

        public IAsyncCommand<OvertimeReason> SelectReasonCommand => _selectReasonCommand ??= new AsyncCommand<OvertimeReason>(SelectReason);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeReasons, out IList<OvertimeReason> reasons))
            {
                OvertimeReasons = reasons;
            }
        }

        private async Task SelectReason(OvertimeReason reason)
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.NavigateBack(reason);

            CanNavigate = true;
        }

        private async Task Cancel()
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.GoBack();

            CanNavigate = true;
        }
    }
}
