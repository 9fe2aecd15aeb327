/*
 * Shows the people the user has blocked and lets the user unblock one after a confirmation popup.
 * The unblock command opens that popup. When the page is returned to with an UnblockConnection
 * parameter, OnNavigatedTo calls the profile service and removes the item from the list. Loading
 * uses the blocked-connections query instead of the base class query and pages by how many items
 * are already shown. A successful unblock sets NeedsRefresh, which the base class hands back to
 * the previous page on back navigation.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Connections
{
    public class BlockedConnectionsViewModel : BaseConnectionsViewModel
    {
		#region Fields

		/// <summary>
		/// Created on first access by UnblockConnectionCommand and reused after that.
		/// </summary>
		private IAsyncCommand<ApiConnection> _unblockConnectionCommand;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the command for unblocking connections
		/// </summary>
		public IAsyncCommand<ApiConnection> UnblockConnectionCommand => 
			_unblockConnectionCommand ?? 
			(_unblockConnectionCommand = new AsyncCommand<ApiConnection>(ConfirmUnblockConnectionAsync,
				item => CanNavigate && !IsBusy).
				ObservesProperty(() => CanNavigate).
				ObservesProperty(() => IsBusy));

		#endregion

		#region Injected Services

		/// <summary>
		/// Holds the same service the base class stores as UserProfileService; the unblock call
		/// goes through this field.
		/// </summary>
		private readonly IUserProfileService _userProfileService;

		#endregion

		#region Constructor

		public BlockedConnectionsViewModel(INavigationService navigationService, 
										   ILocalizationService localizationService, 
										   IConnectivityService connectivityService,
										   ICancellationTokenManager cancellationTokenManager,
										   IConnectionsService connectionsService,
										   IPopupNavigationService popupNavigationService,
										   IUserProfileService userProfileService) :

										   base(navigationService, 
												localizationService, 
												connectivityService, 
												cancellationTokenManager, 
												connectionsService,
												popupNavigationService,
												userProfileService)
        {
			_userProfileService = userProfileService;
			// Registers a token under this method's name so that GetCancellationToken can supply
			// one for the unblock request.
			CancellationTokenManager.AddCancellationToken(nameof(UnblockConnectionAsync));
		}

		#endregion

		#region Lifecycle Methods

		/// <summary>
		/// Called when page has been navigated to
		/// </summary>
		/// <param name="parameters">The navigation parameters</param>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			// The base handler is async void and returns at its first await, so its reload or
			// remove/block step may still be running when the unblock below starts.
			base.OnNavigatedTo(parameters);

			// Coming back to screen after user has confirmed unblocking connection
			if (parameters.GetNavigationMode() == NavigationMode.Back &&
				parameters.TryGetValue(NavigationParameterKeys.UnblockConnection, out ApiConnection connection))
			{
				await UnblockConnectionAsync(connection);
			}

		}
        #endregion

        #region Overridden Methods

		/// <summary>
		/// Gets the blocked connections
		/// </summary>
		/// <param name="refresh">If the request is a refresh request, set to true. This will replace the items</param>
		/// <returns>Task</returns>
		protected override async Task GetItemsAsync(bool refresh = false)
		{
			IsBusy = true;

			// The skip value is a page index: with 25 items shown and 10 fetched per page it is 25
			// / 10 = 2, and a refresh starts at 0. The search term is always empty here.
			var connections = await ConnectionsService.GetBlockedConnectionsAsync(refresh ? 0 : Connections.Count / NumberOfItemsToFetch,
				NumberOfItemsToFetch,
				"",
				GetCancellationToken(nameof(GetItemsAsync)));

			// On a failed or empty response the list is left as it is, but IsEmpty and IsBusy are
			// still updated.
			if (connections.IsSuccess && connections.Data != null)
			{
				if (refresh)
					Connections.ReplaceRange(connections.Data);
				else
					Connections.AddRange(connections.Data, System.Collections.Specialized.NotifyCollectionChangedAction.Add);

				SetRemainingItemsThreshold(connections.Data);
			}

			IsEmpty = !Connections.Any();
			IsBusy = false;
		}
        #endregion

        #region Private Methods

		/// <summary>
		/// Confirm unblocking a connection
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <returns>Task</returns>
		private async Task ConfirmUnblockConnectionAsync(ApiConnection connection)
		{
			// While the popup is open, this disables the unblock command and the base commands
			// that check CanNavigate; they are enabled again once the popup navigation returns.
			CanNavigate = false;

			var parameters = new NavigationParameters
			{
				{ NavigationParameterKeys.Connection, connection },
				{ NavigationParameterKeys.ActionType, ConfirmationPopupActionType.UnblockConnection },
				{ NavigationParameterKeys.ActionTitle, LocalizationService.Translate("UnblockConnection") },
				{ NavigationParameterKeys.ActionMessage, LocalizationService.Translate("AreYouSureUnblockConnection") },
				{ NavigationParameterKeys.ActionName, LocalizationService.Translate("Unblock") }
			};

			await PopupNavigationService.NavigateAsync(NavigationRoutes.ActionCancelConfirmationPopup, parameters);

			CanNavigate = true;
		}

		/// <summary>
		/// Unblocks the connection
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <returns>Task</returns>
		private async Task UnblockConnectionAsync(ApiConnection connection)
        {
			IsBusy = true;

			// Unblocking is keyed by the connection's Id, while the base remove and block calls
			// use ConnectedProfileID.
			var response = await _userProfileService.UnblockConnectionAsync(connection.Id, GetCancellationToken(nameof(UnblockConnectionAsync)));

			if (response.IsSuccess)
            {
				NeedsRefresh = true;
                // If the request fails, the item stays in the list and NeedsRefresh keeps its
                // earlier value.
                Connections?.Remove(connection);
            }

			IsBusy = false;
		}
        #endregion
    }
}
