/*
 * Popup view model that shows the net hours balance contracts passed in by navigation and closes
 * itself on cancel. The constructor wires the presenter and navigator through the base Setup.
 * OnNavigatedTo reads the contracts, and CancelCommand asks the navigator to go back.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Calendar;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    public class NetHoursLeftPopupViewModel : BasePopupViewModel, INetHoursLeftPopupViewModel
    {
        public NetHoursLeftPopupViewModel(ICancellationTokenManager cancellationTokenManager,
            INetHoursLeftPopupPresenter presenter,
            INetHoursLeftPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        ObservableCollection<NetHoursBalanceContract> _contracts;
        public ObservableCollection<NetHoursBalanceContract> Contracts
        {
            get => _contracts;
            set => SetProperty(ref _contracts, value);
        }

        IAsyncCommand _cancelCommand;
        /// <summary>
        /// The command is built on the first read and reused on every later read.
        /// </summary>
        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () =>
        {
            await Cancel();
        }));

        public INetHoursLeftPopupPresenter Presenter { get; }

        public INetHoursLeftPopupNavigator Navigator { get; }

        /// <summary>
        /// Replaces the base behaviour, so the navigator's HandleOnNavigatedTo is not called here.
        /// When the Contracts parameter is missing, the current list is kept.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.Contracts, out ObservableCollection<NetHoursBalanceContract> contracts))
            {
                Contracts = contracts;
            }
        }

        async Task Cancel()
        {
            await Navigator.GoBack();
        }
    }
}
