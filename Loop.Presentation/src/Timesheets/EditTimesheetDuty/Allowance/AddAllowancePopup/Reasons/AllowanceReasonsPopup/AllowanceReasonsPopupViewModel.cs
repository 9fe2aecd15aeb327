/*
 * Adapts the generic list popup to allowance reasons, mirroring the rates popup. The constructor
 * gives the base the AllowanceReasons navigation key, and AllowanceReasons and SelectReasonCommand
 * forward to the base's Items and SelectCommand. The navigator reaches the base through both Setup
 * and PopupNavigator. NavigateBack passes the chosen reason to the navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    /// <summary>
    /// Popup listing allowance reasons; the list arrives as a navigation parameter and the chosen
    /// reason is returned through the navigator.
    /// </summary>
    public class AllowanceReasonsPopupViewModel : ListPopupViewModel<AllowanceReason>, IAllowanceReasonsPopupViewModel
    {
        public AllowanceReasonsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IAllowanceReasonsPopupPresenter presenter,
            IAllowanceReasonsPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.AllowanceReasons)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IAllowanceReasonsPopupPresenter Presenter { get; }
        public IAllowanceReasonsPopupNavigator Navigator { get; }

        public List<AllowanceReason> AllowanceReasons
        {
            // Reads and writes go straight to the base's Items, so this property adds no storage.
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<AllowanceReason> SelectReasonCommand => SelectCommand;

        /// <summary>
        /// Using nameof ties this string to the property, so renaming AllowanceReasons keeps them
        /// matched.
        /// </summary>
        protected override string ItemsPropertyName => nameof(AllowanceReasons);

        protected override IBaseNavigator PopupNavigator => Navigator;

        protected override Task NavigateBack(AllowanceReason item) => Navigator.NavigateBack(item);
    }
}
