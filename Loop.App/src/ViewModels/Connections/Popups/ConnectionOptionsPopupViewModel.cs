/*
 * Builds the commands offered on one person in a popup. OnNavigatedTo takes the connection and the
 * moderator flag from the navigation parameters. Every command is made by Command, which closes
 * the popup and then goes to one of five places: the chat, the remove or block confirmation, the
 * abuse report, or the moderator's view of the profile. The commands pass either the connected
 * profile's id or the whole connection. They stay disabled while no connection is set or
 * CanNavigate is false, and each is cached in its field the first time it is read.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Connections.Popups
{
    /// <summary>
    /// The actions offered on a person (Connection): message them, remove the connection, block or
    /// report them, or, for a moderator (IsModerator), view their profile as moderator. Each action
    /// closes this popup first; removing and blocking go on to their confirmation popups, which
    /// hand the answer to the screen below.
    /// </summary>
    public abstract class ConnectionOptionsPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// The message command opens this route with the connected profile's id under the
        /// CreateMessageThreadForRecipient key.
        /// </summary>
        public const string ChatRoute = "ChatPage";

        private ApiConnection _connection;
        private bool _isModerator;
        private IAsyncCommand _messageConnectionCommand;
        private IAsyncCommand _removeConnectionCommand;
        private IAsyncCommand _blockConnectionCommand;
        private IAsyncCommand _reportConnectionCommand;
        private IAsyncCommand _viewProfileAsModeratorCommand;

        protected ConnectionOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ApiConnection Connection
        {
            get => _connection;
            set => SetProperty(ref _connection, value);
        }

        public bool IsModerator
        {
            get => _isModerator;
            set => SetProperty(ref _isModerator, value);
        }

        public IAsyncCommand MessageConnectionCommand => _messageConnectionCommand ??= Command(() =>
            PopupNavigationService.NavigateAsync(ChatRoute, new NavigationParameters { { NavigationParameterKeys.CreateMessageThreadForRecipient, Connection.ConnectedProfileID } }));

        /// <summary>
        /// Remove and block pass the whole connection under the Connection key, which
        /// ConnectionConfirmPopupViewModel reads in its OnNavigatedTo and later hands back under
        /// its own action key.
        /// </summary>
        public IAsyncCommand RemoveConnectionCommand => _removeConnectionCommand ??= Command(() =>
            PopupNavigationService.NavigateAsync(NavigationRoutes.RemoveConnectionPopup, new NavigationParameters { { NavigationParameterKeys.Connection, Connection } }));

        /// <summary>
        /// Virtual, so a subclass can replace where blocking goes; this one opens the block
        /// confirmation just as removal opens its own.
        /// </summary>
        public virtual IAsyncCommand BlockConnectionCommand => _blockConnectionCommand ??= Command(() =>
            PopupNavigationService.NavigateAsync(NavigationRoutes.BlockConnectionPopup, new NavigationParameters { { NavigationParameterKeys.Connection, Connection } }));

        /// <summary>
        /// The report gets the person's profile id with the report type AbuseReportType.User, not
        /// the connection itself.
        /// </summary>
        public IAsyncCommand ReportConnectionCommand => _reportConnectionCommand ??= Command(() =>
            PopupNavigationService.NavigateAsync(NavigationRoutes.ReportUser, new NavigationParameters
            {
                { NavigationParameterKeys.ReportTypeKey, AbuseReportType.User },
                { NavigationParameterKeys.ReportId, Connection.ConnectedProfileID }
            }));

        /// <summary>
        /// Opens the profile by the connected profile's id with IsModeratorMode set to true.
        /// </summary>
        public IAsyncCommand ViewProfileAsModeratorCommand => _viewProfileAsModeratorCommand ??= Command(() =>
            PopupNavigationService.NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters
            {
                { NavigationParameterKeys.UserProfileId, Connection.ConnectedProfileID },
                { NavigationParameterKeys.IsModeratorMode, true }
            }));

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // With no connection in the parameters, the one already held is kept.
            if (parameters.TryGetValue(NavigationParameterKeys.Connection, out ApiConnection connection))
            {
                Connection = connection;
            }

            // Unlike Connection, IsModerator is overwritten on every call, whatever the parameters
            // hold.
            IsModerator = parameters.GetValue<bool>(NavigationParameterKeys.IsModerator);
        }

        /// <summary>
        /// A command that closes this popup and then does the action.
        /// </summary>
        protected IAsyncCommand Command(System.Func<Task> action)
        {
            // The action is awaited only after CloseAsync finishes, and it still reads Connection
            // from this instance after the popup has closed.
            return new AsyncCommand(async () =>
            {
                await CloseAsync(null);
                // The can-execute check Connection != null guards the ConnectedProfileID reads
                // inside the actions. Observing both properties re-checks it whenever CanNavigate
                // or Connection changes.
                await action();
            }, () => CanNavigate && Connection != null).ObservesProperty(() => CanNavigate).ObservesProperty(() => Connection);
        }
    }

    /// <summary>
    /// The actions on one of the user's connections, from the connections lists.
    /// </summary>
    public class ApprovedConnectionOptionsPopupViewModel : ConnectionOptionsPopupViewModel
    {
        /// <summary>
        /// Adds nothing to the abstract base; it is the concrete type that can be created.
        /// </summary>
        public ApprovedConnectionOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
