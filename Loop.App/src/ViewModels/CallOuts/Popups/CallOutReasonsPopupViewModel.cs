/*
 * Lists the reasons that can be given for a call out time and returns the tapped one. Initialize
 * must run first: it sets the translated title, keeps the call out time passed in and flags the
 * reason whose ID equals that time's TimesheetEntryReasonId. SelectReasonCommand passes the chosen
 * reason and that same time to CloseAsync, so the caller can tell which time the reason applies
 * to.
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
    /// The reasons a call out time can be given; the one tapped is handed back with the time.
    /// </summary>
    public class CallOutReasonsPopupViewModel : BasePopupViewModel, IInitialize, ICollectionViewAware
    {
        private List<CallOutReason> _reasons;
        private CallOutTime _callOutTime;
        private string _title;
        private IAsyncCommand<CallOutReason> _selectReasonCommand;

        public CallOutReasonsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public List<CallOutReason> Reasons
        {
            get => _reasons;
            set => SetProperty(ref _reasons, value);
        }

        /// <summary>
        /// Can run only while CanNavigate is true and is re-evaluated whenever that property
        /// changes; it is built on first read and reused.
        /// </summary>
        public IAsyncCommand<CallOutReason> SelectReasonCommand => _selectReasonCommand ??= new AsyncCommand<CallOutReason>(
            reason => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedCallOutReason, reason }, { NavigationParameterKeys.CallOutTime, _callOutTime } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public void Initialize(INavigationParameters parameters)
        {
            Title = LocalizationService.Translate("SelectReason");
            _callOutTime = parameters.GetValue<CallOutTime>(NavigationParameterKeys.CallOutTime);
            Reasons = parameters.GetValue<List<CallOutReason>>(NavigationParameterKeys.CallOutReasons) ?? new List<CallOutReason>();
            foreach (var reason in Reasons)
            {
                // Every reason's flag is rewritten, so any reason that does not match the time's
                // reason ID is cleared rather than left as it was.
                reason.IsSelected = reason.ID == _callOutTime?.TimesheetEntryReasonId;
            }
        }
    }
}
