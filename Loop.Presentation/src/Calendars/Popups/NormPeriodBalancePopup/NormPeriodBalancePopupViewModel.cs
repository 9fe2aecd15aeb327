/*
 * Shows norm period balance contracts in a popup. OnNavigatedTo copies the collection passed under
 * NavigationParameterKeys.NormPeriodBalancesContract into a bindable property, which raises change
 * notification through SetProperty. CancelCommand is the only action, and it goes back through the
 * navigator.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Calendar;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
    public class NormPeriodBalancePopupViewModel : BasePopupViewModel, INormPeriodBalancePopupViewModel
    {
        #region Fields

        private ObservableCollection<NormPeriodBalanceContract> _normPeriodBalanceContracts;

        private IAsyncCommand _cancelCommand;

        #endregion

        #region Constructor

        public NormPeriodBalancePopupViewModel(ICancellationTokenManager cancellationTokenManager, INormPeriodBalancePopupPresenter presenter,
            INormPeriodBalancePopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        #endregion

        #region Properties

        public INormPeriodBalancePopupPresenter Presenter { get; }

        public INormPeriodBalancePopupNavigator Navigator { get; }

        public ObservableCollection<NormPeriodBalanceContract> NormPeriodBalanceContracts
        {
            get => _normPeriodBalanceContracts;
            set => SetProperty(ref _normPeriodBalanceContracts, value);
        }

        public IAsyncCommand CancelCommand
        {
            get
            {
                // Built on the first read and then cached, so every binding that reads the
                // property gets the same command instance.
                return _cancelCommand ??= new AsyncCommand(async () =>
                {
                    await Cancel();
                });
            }
        }

        #endregion

        #region Override

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The typed lookup succeeds only when the key holds a collection of this type.
            // Otherwise the property keeps its previous value, which is null on a first open.
            if (parameters.TryGetValue(NavigationParameterKeys.NormPeriodBalancesContract, out ObservableCollection<NormPeriodBalanceContract> normPeriodBalanceContracts))
            {
                NormPeriodBalanceContracts = normPeriodBalanceContracts;
            }
        }

        #endregion

        #region Private Methods

        private async Task Cancel()
        {
            await Navigator.GoBack();
        }

        #endregion
    }
}
