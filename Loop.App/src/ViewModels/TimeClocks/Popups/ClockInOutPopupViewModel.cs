/*
 * Initialize copies the time that the clock screen passed under EventTime into EventTime for the
 * view. ConfirmAsync closes the popup and hands back Confirmed true together with that time. The
 * opener needs both values before it records anything.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.TimeClocks.Popups
{
    /// <summary>
    /// Asks to confirm clocking in or out at the time given; confirming hands the time back.
    /// </summary>
    public class ClockInOutPopupViewModel : BasePopupViewModel, IInitialize
    {
        private DateTime _eventTime;

        public ClockInOutPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public DateTime EventTime
        {
            get => _eventTime;
            set => SetProperty(ref _eventTime, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            EventTime = parameters.GetValue<DateTime>(NavigationParameterKeys.EventTime);
        }

        /// <summary>
        /// What is handed back is EventTime as it stands at confirmation. If the property was set
        /// after Initialize, the new value is the time that gets recorded.
        /// </summary>
        protected override Task ConfirmAsync(INavigationParameters navigationParameters) => CloseAsync(new NavigationParameters
        {
            { NavigationParameterKeys.Confirmed, true },
            { NavigationParameterKeys.EventTime, EventTime }
        });
    }
}
