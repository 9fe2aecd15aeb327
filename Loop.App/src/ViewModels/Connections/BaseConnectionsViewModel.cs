using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Connections
{
    /// <summary>
    /// Base for screens that list a member's connections page by page. Subclasses set
    /// ConnectionStatus, which chooses the list to load and the search type passed to the search
    /// screen.
    /// </summary>
    public class BaseConnectionsViewModel : BaseCollectionViewModel
    {
		#region Fields

		private ObservableRangeCollection<ApiConnection> _connections;
		private ApiConnection _selectedConnection;
		private IAsyncCommand _navigateToSearchConnectionsCommand;
		private IAsyncCommand<ApiConnection> _userSelectedCommand;
		private IAsyncCommand<ApiConnection> _showConnectionOptionsCommand;

		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets the connection status for the page
		/// </summary>
		protected ConnectionStatus ConnectionStatus;

		/// <summary>
		/// Gets/sets the connections
		/// </summary>
		public ObservableRangeCollection<ApiConnection> Connections
		{
			get => _connections;
			set => SetProperty(ref _connections, value);
		}

		/// <summary>
		/// Gets/sets the selected connection
		/// </summary>
		public ApiConnection SelectedConnection
		{
			get => _selectedConnection;
			set => SetProperty(ref _selectedConnection, value);
		}

		/// <summary>
		/// Gets the command for navigating to the search connections screen
		/// </summary>
		public IAsyncCommand OpenSearchScreenCommand =>
			_navigateToSearchConnectionsCommand ??
			(_navigateToSearchConnectionsCommand = new AsyncCommand(NavigateToSearchConnectionsAsync, 
				() => CanNavigate && !IsBusy).
				ObservesProperty(() => CanNavigate).
				ObservesProperty(() => IsBusy));

		/// <summary>
		/// Gets the command for when a connection has been selected
		/// </summary>
		public IAsyncCommand<ApiConnection> UserSelectedCommand =>
			_userSelectedCommand ??
			(_userSelectedCommand = new AsyncCommand<ApiConnection>(UserSelectedAsync,
				item => !IsBusy).
				ObservesProperty(() => IsBusy));

		/// <summary>
		/// Gets the command that opens the actions on a connection (message, remove, block)
		/// </summary>
		public IAsyncCommand<ApiConnection> ShowConnectionOptionsCommand =>
			_showConnectionOptionsCommand ??
			(_showConnectionOptionsCommand = new AsyncCommand<ApiConnection>(connection =>
				PopupNavigationService.NavigateAsync(NavigationRoutes.ApprovedConnectionOptionsPopup,
					new NavigationParameters { { NavigationParameterKeys.Connection, connection } }),
				item => CanNavigate && !IsBusy).
				ObservesProperty(() => CanNavigate).
				ObservesProperty(() => IsBusy));

        #endregion

        #region Injected Services

		protected readonly IConnectionsService ConnectionsService;
		protected readonly IPopupNavigationService PopupNavigationService;
		protected readonly IUserProfileService UserProfileService;

		#endregion

		#region Constructor

		public BaseConnectionsViewModel(INavigationService navigationService, 
										ILocalizationService localizationService, 
										IConnectivityService connectivityService, 
										ICancellationTokenManager cancellationTokenManager, 
										IConnectionsService connectionsService, 
										IPopupNavigationService popupNavigationService,
										IUserProfileService userProfileService) :

										base(navigationService, 
											localizationService, 
											connectivityService, 
											cancellationTokenManager)
        {
			ConnectionsService = connectionsService;
			PopupNavigationService = popupNavigationService;
			UserProfileService = userProfileService;
			CancellationTokenManager.AddCancellationToken(nameof(RemoveOrBlockConnectionAsync));
			// Created here so bindings never see a null list before the first load finishes.
			Connections = new ObservableRangeCollection<ApiConnection>();
		}
		#endregion

		#region Lifecycle Methods

		/// <summary>
		/// Called when page has been navigated to
		/// </summary>
		/// <param name="parameters">The navigation parameters</param>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			// On a back navigation the list reloads only if the screen being left sends
			// NeedsRefresh as true. Otherwise the loaded items stay as they are.
			if (parameters.GetNavigationMode() == NavigationMode.Back)
			{
				if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool refresh))
				{
					NeedsRefresh = refresh;

					if (NeedsRefresh)
					{
						// Restart paging from the first page, because a refresh replaces the whole
						// list.
						NumberOfItemsToSkip = 0;
						await GetItemsAsync(true);
					}
				}

				// Coming back from the remove or block confirmation popup
				if (parameters.TryGetValue(NavigationParameterKeys.RemoveConnection, out ApiConnection removed))
				{
					await RemoveOrBlockConnectionAsync(removed, false);
				}
				else if (parameters.TryGetValue(NavigationParameterKeys.BlockConnection, out ApiConnection blocked))
				{
					await RemoveOrBlockConnectionAsync(blocked, true);
				}
			}
			else
			{
				// Any navigation other than back loads with the current paging values and appends
				// the results.
				await GetItemsAsync();
			}
		}

		/// <summary>
		/// Called when page has been navigated from
		/// </summary>
		/// <param name="parameters">The navigation parameters</param>
		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			if (parameters.GetNavigationMode() == NavigationMode.Back)
			{
				// Passes this screen's NeedsRefresh to the screen being returned to, which reads
				// it in its own OnNavigatedTo.
				parameters.Add(NavigationParameterKeys.NeedsRefresh, NeedsRefresh);
			}
		}
		#endregion

		#region Overridden Methods

		/// <summary>
		/// Gets the connections
		/// </summary>
		/// <param name="refresh">If the request is a refresh request, set to true. This will replace the items</param>
		/// <returns>Task</returns>
		protected override async Task GetItemsAsync(bool refresh = false)
		{
			IsBusy = true;

			var connections = await ConnectionsService.GetConnectionsAsync(ConnectionStatus, 
				NumberOfItemsToSkip, 
				NumberOfItemsToFetch, 
				SearchTerm ?? "",
				GetCancellationToken(nameof(GetItemsAsync)));

			// A failed call or null data leaves the list unchanged. IsEmpty and IsBusy are still
			// updated below.
			if (connections.IsSuccess && connections.Data != null)
			{
				if (refresh)
					Connections.ReplaceRange(connections.Data);
				else
					Connections.AddRange(connections.Data, NotifyCollectionChangedAction.Add);

				SetRemainingItemsThreshold(connections.Data);
			}

			// Integer division: 45 loaded items with a page size of 20 gives 2.
			// NumberOfItemsToFetch must not be zero.
			NumberOfItemsToSkip = Connections.Count / NumberOfItemsToFetch;
			IsEmpty = !Connections.Any();
			IsBusy = false;
		}
        #endregion

        #region Protected Methods

		/// <summary>
		/// A command on one connection of the list, run while nothing else runs; the list's
		/// emptiness is updated after it
		/// </summary>
		/// <param name="action">What the command does with the connection</param>
		/// <returns>The command</returns>
		protected IAsyncCommand<ApiConnection> ConnectionCommand(System.Func<ApiConnection, Task> action)
		{
			return new AsyncCommand<ApiConnection>(async connection =>
				{
					await action(connection);
					IsEmpty = !Connections.Any();
				},
				_ => CanNavigate && !IsBusy).
				ObservesProperty(() => CanNavigate).
				ObservesProperty(() => IsBusy);
		}

		/// <summary>
		/// Puts a loaded page of connections in the list: in place of the list on a refresh, after
		/// it otherwise
		/// </summary>
		/// <param name="connections">The loaded page</param>
		/// <param name="refresh">True when the page replaces the list</param>
		protected void ShowLoadedConnections(QueryResult<List<ApiConnection>> connections, bool refresh)
		{
			if (connections.IsSuccess && connections.Data != null)
			{
				if (refresh)
					Connections.ReplaceRange(connections.Data);
				else
					Connections.AddRange(connections.Data);

				SetRemainingItemsThreshold(connections.Data);
			}

			IsEmpty = !Connections.Any();
		}

        #endregion

        #region Private Methods

		/// <summary>
		/// Removes the connection, or blocks the person, and drops them from the list once the
		/// server agrees; the screen this one returns to reloads then
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <param name="block">True to block the person, false to remove the connection</param>
		/// <returns>Task</returns>
		private async Task RemoveOrBlockConnectionAsync(ApiConnection connection, bool block)
		{
			IsBusy = true;

			var token = GetCancellationToken(nameof(RemoveOrBlockConnectionAsync));
			var response = block
				? await UserProfileService.BlockProfileAsync(connection.ConnectedProfileID, token)
				: await ConnectionsService.RemoveConnectionAsync(connection.ConnectedProfileID, token);

			if (response.IsSuccess)
			{
				NeedsRefresh = true;
				Connections.Remove(connection);
				IsEmpty = !Connections.Any();
			}

			IsBusy = false;
		}

		/// <summary>
		/// Navigates to the search connections screen
		/// </summary>
		/// <returns>Task</returns>
		private async Task NavigateToSearchConnectionsAsync()
        {
			var parameters = new NavigationParameters
			{
				{ NavigationParameterKeys.SearchConnectionType, (int)ConnectionStatus }
			};

			// The status is sent as an int so the search screen covers the same kind of
			// connections.
			await NavigateAsync(NavigationRoutes.SearchConnections, parameters);
		}

		/// <summary>
		/// Called when a connection has been selected
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <returns>Task</returns>
		private async Task UserSelectedAsync(ApiConnection connection)
        {
			// IsBusy disables UserSelectedCommand until the popup or profile navigation has been
			// awaited, so repeated taps do not open it twice.
			IsBusy = true;
			SelectedConnection = connection;

			// If the current user has block the connectedID
			if (connection.CurrentUserIsBlocked)
            {
				var parameters = new NavigationParameters
				{
					{ NavigationParameterKeys.BlockPerson, true },
					{ NavigationParameterKeys.Message, LocalizationService.Translate("YouHaveBlockedThisPerson") }
				};

				await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, parameters);

			}
			else
            {
				var parameters = new NavigationParameters
				{
					{ NavigationParameterKeys.UserProfileId, connection.ConnectedProfileID }
				};

				await NavigateAsync(NavigationRoutes.UserProfile, parameters);
			}	

			IsBusy = false;
        }
        #endregion
    }
}
