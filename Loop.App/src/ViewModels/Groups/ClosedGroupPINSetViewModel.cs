/*
 * Lets a user enter a PIN to join a closed group and then opens that group's newsfeed. Navigation
 * supplies the group and flags on first arrival. JoinCommand sends the group id and PIN to the
 * group service, and a rejected PIN opens a wrong-password popup instead.
 */
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.Groups;
using Loop.App.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Groups
{
    public class ClosedGroupPINSetViewModel : BaseViewModel
    {
        private ApiGroup _group;

        private string _pin;
        /// <summary>
        /// Set when the group was reached from suggestions, false if the flag is not passed; it
        /// decides how many pages are popped before the newsfeed.
        /// </summary>
        private bool _isSuggested;
        private bool _isManual;

        private IAsyncCommand _joinGroup;

        private readonly IGroupService _groupService;
        private readonly IPopupNavigationService _popupNavigationService;

        public ClosedGroupPINSetViewModel(INavigationService navigationService,
                                          ILocalizationService localizationService,
                                          IConnectivityService connectivityService,
                                          ICancellationTokenManager cancellationTokenManager,
                                          IGroupService groupService,
                                          IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            _popupNavigationService = popupNavigationService;

            // JoinGroupAsync looks up this token by its method name.
            CancellationTokenManager.AddCancellationToken(nameof(JoinGroupAsync));
        }

        public ApiGroup Group
        {
            get => _group;
            set => SetProperty(ref _group, value);
        }

        public string PIN
        {
            get => _pin;
            set => SetProperty(ref _pin, value);
        }

        public bool IsManual
        {
            get => _isManual;
            set => SetProperty(ref _isManual, value);
        }

        #region -- Overrides --

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a fresh arrival reads the parameters, so coming back to this page keeps the
            // group and any PIN already typed.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Group = parameters.GetValue<ApiGroup>(NavigationParameterKeys.Group);

                if (parameters.TryGetValue(NavigationParameterKeys.IsSuggestedGroup, out bool isSuggested))
                {
                    _isSuggested = isSuggested;
                }

                // An explicit automated flag wins. Otherwise only HrSync groups count as
                // not manual, which needs Group to have been passed.
                if (parameters.TryGetValue(NavigationParameterKeys.IsAutomatedGroup, out bool isAutomated))
                {
                    IsManual = !isAutomated;
                }
                else
                {
                    IsManual = !(Group.OriginType == OriginType.HrSync);
                }
            }
        }

        #endregion

        #region -- Public Commands

        /// <summary>
        /// Built once and cached; it can't run while IsBusy is set.
        /// </summary>
        public IAsyncCommand JoinCommand =>
            _joinGroup ?? (_joinGroup = new AsyncCommand(async () => await JoinGroupAsync(), () => !IsBusy, null, false)
                                         .ObservesProperty(() => IsBusy));

        #endregion

        #region -- Private Helpers --

        private async Task JoinGroupAsync()
        {
            // Suggested groups pop two pages before pushing the newsfeed, others pop one; the
            // route is the two strings joined.
            string navigationStringParameter = _isSuggested ? NavigationRoutes.GoBackTwoPages : NavigationRoutes.GoBackOnePage;

            var result = await _groupService.JoinGroup(Group.Id, PIN, GetCancellationToken(nameof(JoinGroupAsync)));

            // Navigation happens only when the call succeeded, returned true and carried no
            // errors; a success with errors does nothing. A false result opens the wrong-password
            // popup even if IsSuccess is false, and any other failure shows nothing.
            if (result.IsSuccess && result.Data != false)
            {
                if (!result.Errors.Any())
                {
                    // The newsfeed gets the group id and a flag asking it to refresh the user's
                    // group list.
                    await NavigationService.NavigateAsync(navigationStringParameter + NavigationRoutes.GroupNewsfeed,
                        new NavigationParameters
                        {
                            { NavigationParameterKeys.SelectedGroupId, Group.Id },
                            { NavigationParameterKeys.RefreshMyGroups, true }
                        });
                }
            }
            else if (result.Data == false)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ClosedGroupWrongPasswordPopup);

            }
        }


        #endregion
    }
}
