using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Connections.Popups
{
    /// <summary>
    /// Asks to confirm an action on the connection it is given (Connection); confirming closes it
    /// with the connection under the action's key, for the screen below to carry out.
    /// </summary>
    public abstract class ConnectionConfirmPopupViewModel : BasePopupViewModel
    {
        private ApiConnection _connection;

        protected ConnectionConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ApiConnection Connection
        {
            get => _connection;
            set => SetProperty(ref _connection, value);
        }

        /// <summary>
        /// The key the connection is handed back under.
        /// </summary>
        protected abstract string ActionKey { get; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.Connection, out ApiConnection connection))
            {
                Connection = connection;
            }
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            return CloseAsync(new NavigationParameters { { ActionKey, Connection } });
        }
    }

    /// <summary>
    /// Confirms removing a connection.
    /// </summary>
    public class RemoveConnectionPopupViewModel : ConnectionConfirmPopupViewModel
    {
        public RemoveConnectionPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override string ActionKey => NavigationParameterKeys.RemoveConnection;
    }

    /// <summary>
    /// Confirms blocking a person.
    /// </summary>
    public class BlockConnectionPopupViewModel : ConnectionConfirmPopupViewModel
    {
        public BlockConnectionPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override string ActionKey => NavigationParameterKeys.BlockConnection;
    }

    /// <summary>
    /// Shows a connection request the user sent, still waiting for an answer; confirming withdraws
    /// it, which removes the connection.
    /// </summary>
    public class RequestedConnectionPopupViewModel : ConnectionConfirmPopupViewModel
    {
        public RequestedConnectionPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override string ActionKey => NavigationParameterKeys.RemoveConnection;
    }
}
