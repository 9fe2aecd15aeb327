/*
 * Initialize reads the time the opener passed under EventTime and exposes it as RegisteredTime for
 * the view. This class adds no commands beyond those of the base popup.
 */
using System;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.TimeClocks.Popups
{
    /// <summary>
    /// Tells the time the clocking was recorded at.
    /// </summary>
    public class ClockInOutSuccessPopupViewModel : BasePopupViewModel, IInitialize
    {
        private DateTime _registeredTime;

        public ClockInOutSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public DateTime RegisteredTime
        {
            get => _registeredTime;
            set => SetProperty(ref _registeredTime, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            // The key read here is EventTime, the same key the clock screen uses for the confirmed
            // time. So RegisteredTime is the time the user confirmed.
            RegisteredTime = parameters.GetValue<DateTime>(NavigationParameterKeys.EventTime);
        }
    }
}
