/*
 * Lists overtime reasons and returns the tapped one. The reason-specific members only forward to
 * the generic ListPopupViewModel: OvertimeReasons to Items, SelectReasonCommand to SelectCommand,
 * and the return to this popup's navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    /// <summary>
    /// Popup listing overtime reasons; the list arrives as a navigation parameter and the chosen
    /// reason is returned through the navigator.
    /// </summary>
    public class OvertimeReasonsPopupViewModel : ListPopupViewModel<OvertimeReason>, IOvertimeReasonsPopupViewModel
    {
        /// <summary>
        /// The base constructor gets NavigationParameterKeys.OvertimeReasons as the key of the
        /// list. The choice comes back under the singular OvertimeReason key instead.
        /// </summary>
        public OvertimeReasonsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IOvertimeReasonsPopupPresenter presenter,
            IOvertimeReasonsPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.OvertimeReasons)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IOvertimeReasonsPopupPresenter Presenter { get; }
        public IOvertimeReasonsPopupNavigator Navigator { get; }

        public List<OvertimeReason> OvertimeReasons
        {
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<OvertimeReason> SelectReasonCommand => SelectCommand;

        /// <summary>
        /// nameof ties the name handed to the base to the OvertimeReasons property, so renaming
        /// that property updates it here.
        /// </summary>
        protected override string ItemsPropertyName => nameof(OvertimeReasons);

        protected override IBaseNavigator PopupNavigator => Navigator;

        protected override Task NavigateBack(OvertimeReason item) => Navigator.NavigateBack(item);
    }
}
