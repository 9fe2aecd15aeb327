/*
 * Fills the failed block booking popup from the navigation parameters. It takes the block's duty
 * and start and end dates from the keys that the block page's BlockParameters sets, plus any error
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Reports a failed block booking: the block, its dates and the errors the booking gave.
    /// </summary>
    public class BookBlockFailedPopupViewModel : BasePopupViewModel, IInitialize
    {
        private BankDuty _bankDuty;
        private DateTime _startDate;
        private DateTime _endDate;
        private List<string> _errors;

        public BookBlockFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public BankDuty BankDuty
        {
            get => _bankDuty;
            set => SetProperty(ref _bankDuty, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        public List<string> Errors
        {
            get => _errors;
            set => SetProperty(ref _errors, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            BankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
            StartDate = parameters.GetValue<DateTime>(NavigationParameterKeys.StartDate);
            EndDate = parameters.GetValue<DateTime>(NavigationParameterKeys.EndDate);
            // Messages is optional; when it is absent, messages stays null.
            parameters.TryGetValue(NavigationParameterKeys.Messages, out IEnumerable<string> messages);
            // A missing or empty message list becomes one translated unknown-error line, so the
            // list shown always has at least one entry. For example, the empty list from a null
            // result shows that generic line.
            Errors = messages?.Any() == true ? messages.ToList() : new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") };
        }
    }
}
