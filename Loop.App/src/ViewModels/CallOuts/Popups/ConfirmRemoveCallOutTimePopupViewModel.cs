/*
 * Confirms removal of one call out time. Initialize keeps the time from the navigation parameters,
 * and confirming closes the popup with Remove set and that same time, so the caller knows which
 * time to drop.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// Asks to confirm removing a call out time; confirming hands the time back to be removed.
    /// </summary>
    public class ConfirmRemoveCallOutTimePopupViewModel : BasePopupViewModel, IInitialize
    {
        private CallOutTime _callOutTime;

        public ConfirmRemoveCallOutTimePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public void Initialize(INavigationParameters parameters)
        {
            _callOutTime = parameters.GetValue<CallOutTime>(NavigationParameterKeys.CallOutTime);
        }

        /// <summary>
        /// The parameters passed to this method are not forwarded; if Initialize did not run first,
        /// the time handed back is null.
        /// </summary>
        protected override Task ConfirmAsync(INavigationParameters navigationParameters) => CloseAsync(new NavigationParameters
        {
            { NavigationParameterKeys.Remove, true },
            { NavigationParameterKeys.CallOutTime, _callOutTime }
        });
    }
}
