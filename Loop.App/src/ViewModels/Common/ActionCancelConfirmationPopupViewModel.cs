/*
 * A generic confirm-or-cancel popup. Its title, message, action name, action type and the item
 * acted on all come from the caller on a fresh navigation. Confirming closes the popup with one
 * parameter, keyed by the action type's enum name and holding the item, so the caller can tell
 * which action was confirmed.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Common
{
    /// <summary>
    /// Asks to confirm an action with the title, message and action name the caller gives. The
    /// confirmation goes back under the action type's name (UnblockConnection, ...), holding the
    /// item the action is for.
    /// </summary>
    public class ActionCancelConfirmationPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Its ToString() becomes the key of the confirmation result.
        /// </summary>
        private ConfirmationPopupActionType _actionType;
        private string _actionTitle;
        private string _actionMessage;
        private string _actionName;
        /// <summary>
        /// This item is passed back unchanged; it comes only from the Connection key.
        /// </summary>
        private object _item;

        public ActionCancelConfirmationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ConfirmationPopupActionType ActionType
        {
            get => _actionType;
            set => SetProperty(ref _actionType, value);
        }

        public string ActionTitle
        {
            get => _actionTitle;
            set => SetProperty(ref _actionTitle, value);
        }

        public string ActionMessage
        {
            get => _actionMessage;
            set => SetProperty(ref _actionMessage, value);
        }

        public string ActionName
        {
            get => _actionName;
            set => SetProperty(ref _actionName, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returning from another page keeps the values read the first time.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // ActionType is read as a ConfirmationPopupActionType and the three texts as strings,
            // each under its own key.
            ActionType = parameters.GetValue<ConfirmationPopupActionType>(NavigationParameterKeys.ActionType);
            ActionTitle = parameters.GetValue<string>(NavigationParameterKeys.ActionTitle);
            ActionMessage = parameters.GetValue<string>(NavigationParameterKeys.ActionMessage);
            ActionName = parameters.GetValue<string>(NavigationParameterKeys.ActionName);
            // Connection is optional here, unlike the other four values.
            parameters.TryGetValue(NavigationParameterKeys.Connection, out _item);
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // With ActionType UnblockConnection, the result is a single entry keyed
            // "UnblockConnection" that holds the item, even when that item is null. The caller
            // checks for that key.
            return CloseAsync(new NavigationParameters { { ActionType.ToString(), _item } });
        }
    }
}
