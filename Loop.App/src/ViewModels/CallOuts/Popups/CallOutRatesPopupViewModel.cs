/*
 * Lists the rates a call out time can be paid at and returns the tapped one. Initialize must run
 * first: it sets the translated title, keeps the call out time that was passed in and flags the
 * rate whose ID matches that time's WorkRateId. SelectRateCommand then passes the chosen rate and
 * that same time to CloseAsync, so the caller knows which time the rate belongs to.
 */
using System.Collections.Generic;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// The rates a call out time can be paid at; the one tapped is handed back with the time.
    /// </summary>
    public class CallOutRatesPopupViewModel : BasePopupViewModel, IInitialize, ICollectionViewAware
    {
        private List<CallOutRate> _rates;
        private CallOutTime _callOutTime;
        private string _title;
        private IAsyncCommand<CallOutRate> _selectRateCommand;

        public CallOutRatesPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public List<CallOutRate> Rates
        {
            get => _rates;
            set => SetProperty(ref _rates, value);
        }

        /// <summary>
        /// Enabled only while CanNavigate is true, and rechecked whenever that property changes;
        /// the command is built on first read and reused after that.
        /// </summary>
        public IAsyncCommand<CallOutRate> SelectRateCommand => _selectRateCommand ??= new AsyncCommand<CallOutRate>(
            rate => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedCallOutRate, rate }, { NavigationParameterKeys.CallOutTime, _callOutTime } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public void Initialize(INavigationParameters parameters)
        {
            Title = LocalizationService.Translate("SelectRate");
            _callOutTime = parameters.GetValue<CallOutTime>(NavigationParameterKeys.CallOutTime);
            // A missing rate list becomes an empty one, so neither the loop below nor the bound
            // list sees null.
            Rates = parameters.GetValue<List<CallOutRate>>(NavigationParameterKeys.CallOutRates) ?? new List<CallOutRate>();
            foreach (var rate in Rates)
            {
                rate.IsSelected = rate.ID == _callOutTime?.WorkRateId;
            }
        }
    }
}
