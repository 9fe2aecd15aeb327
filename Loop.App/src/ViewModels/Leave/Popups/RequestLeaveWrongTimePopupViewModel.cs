/*
 * Formats the start and end dates of the RequestLeaveInfo passed on navigation as text for
 * binding.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    public class RequestLeaveWrongTimePopupViewModel : BasePopupViewModel
    {
        #region Fields
        
        private string _startDate;
        
        private string _endDate;

        #endregion

        #region Constructors

        public RequestLeaveWrongTimePopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Held as text rather than DateTime, so the view binds the already formatted short date.
        /// </summary>
        public string StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public string EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }
        
        #endregion
        
        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            // Read on every navigation without a presence check, and dereferenced at once, so the
            // caller has to pass RequestLeaveInfo.
            var request = parameters.GetValue<RequestLeaveInfo>(NavigationParameterKeys.RequestLeaveInfo);
            
            // ToShortDateString uses the current culture's short date pattern and drops the time
            // of day.
            StartDate = request.StartDate.ToShortDateString();
            EndDate = request.EndDate.ToShortDateString();
        }

        #endregion
    }
}
