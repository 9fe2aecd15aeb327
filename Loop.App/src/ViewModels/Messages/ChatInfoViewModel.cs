/*
 * Chat info page that remembers whether participants or admin status changed on the pages it
 * opens, and reports both flags to its caller when it leaves. A new navigation stores the thread
 * id and admin flag and derives the group and search options from the survey flag. Returning from
 * a child page merges the reported changes. A return from the rename page that carries
 * GroupChatName sends this page back at once with those parameters. Both the back button and
 * programmatic back go through the NavigateBackAsync override, which appends the flags.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using static Loop.App.Utilities.NavigationParameterKeys;
using static Loop.App.Utilities.NavigationRoutes;

namespace Loop.App.ViewModels.Messages
{
    public class ChatInfoViewModel : BaseViewModel, IBackButtonAware
    {
        #region - Fields -

        int _threadId;

        bool _isGroupChat;

        bool _showChatSearchOption;

        bool _isThreadAdmin;

        /// <summary>
        /// Set only on a return where the reported admin flag differs from the stored one, and
        /// never cleared again inside this class.
        /// </summary>
        bool _threadAdminChanged;

        bool _participantsChanged;

        IAsyncCommand _navigateToParticipantsCommand;

        IAsyncCommand _navigateToEditNameCommand;

        #endregion

        #region - Properties -

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        #endregion

        #region - Commands-

        public IAsyncCommand NavigateToParticipantsCommand =>
                _navigateToParticipantsCommand ?? (_navigateToParticipantsCommand = new AsyncCommand(
                async () => await NavigateToParticipantsAsync(),
                () => CanNavigate)
            .ObservesProperty(() => CanNavigate));

        public IAsyncCommand NavigateToEditNameCommand =>
            _navigateToEditNameCommand ?? (_navigateToEditNameCommand = new AsyncCommand(
                async () => await OnNavigateToEditName(),
                () => CanNavigate)
            .ObservesProperty(() => CanNavigate));

        #endregion

        #region - Constructor -

        public ChatInfoViewModel(
                INavigationService navigationService,
                ILocalizationService localizationService,
                IConnectivityService connectivityService,
                ICancellationTokenManager cancellationTokenManager
        ) : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            Title = LocalizationService.Translate("ChatInfo");
        }

        #endregion

        #region - Overrides -

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Only the participants flag is reset for a fresh visit.
                _participantsChanged = false;
                _threadId = parameters.GetValue<int>(ThreadId);
                _isThreadAdmin = parameters.GetValue<bool>(IsAdmin);
                var surveyChat = parameters.GetValue<bool>(IsSurveyChat);

                // Survey chats are never treated as group chats and hide search; IsGroupChat true
                // with IsSurveyChat true gives false.
                IsGroupChat = parameters.GetValue<bool>(NavigationParameterKeys.IsGroupChat) && !surveyChat;
                ShowChatSearchOption = !surveyChat;
            }
            else
            {
                // Once the participants flag becomes true it sticks: a later return reporting
                // false does not reset it until the next new navigation.
                if (
                    parameters.TryGetValue(ParticipantsChanged, out bool participantsChanged) &&
                    _participantsChanged == false
                   )
                {
                    _participantsChanged = participantsChanged;
                }

                // An admin change is recorded only when the returned value differs from the stored
                // one, and the stored value is updated so later checks compare against it.
                if (
                    parameters.TryGetValue(IsAdmin, out bool updatedAdmin) &&
                    updatedAdmin != _isThreadAdmin
                   )
                {
                    _threadAdminChanged = true;
                    _isThreadAdmin = updatedAdmin;
                }

                // A rename page returns GroupChatName after a successful save; this page then
                // leaves immediately, passing the name through together with both change flags.
                if (parameters.ContainsKey(NavigationParameterKeys.GroupChatName)) await NavigateBackAsync(parameters);
            }
        }

        public override async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // A null argument becomes an empty parameter set, so the flags are always added to
            // something.
            if (parameters is null) parameters = new NavigationParameters();

            // Both flags are added to the caller's parameters object itself, so the receiving page
            // sees the name and the flags together.
            parameters.Add(ParticipantsChanged, _participantsChanged);
            parameters.Add(AdminChanged, _threadAdminChanged);

            await base.NavigateBackAsync(parameters);
        }

        #endregion

        #region - Setters -

        public bool IsGroupChat
        {
            get => _isGroupChat;
            set => SetProperty(ref _isGroupChat, value);
        }

        public bool ShowChatSearchOption
        {
            get => _showChatSearchOption;
            set => SetProperty(ref _showChatSearchOption, value);
        }

        #endregion

        #region - Public Methods -

        #region - BackButton -

        /// <summary>
        /// Navigates back through the override so the flags are included, and returns true after
        /// doing so.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await NavigateBackAsync();
            return true;
        }

        #endregion

        #endregion

        #region - Helpers -

        private async Task NavigateToParticipantsAsync()
        {
            // Disabling CanNavigate blocks both navigation commands, which observe it, until this
            // navigation completes.
            CanNavigate = false;

            var parameters = new NavigationParameters
                {
                    { ThreadId, _threadId },
                    { IsAdmin, _isThreadAdmin }
                };
            await NavigationService.NavigateAsync(MessageParticipants, parameters);

            CanNavigate = true;
        }

        private async Task OnNavigateToEditName()
        {
            CanNavigate = false;

            var parameters = new NavigationParameters
                {
                    { ThreadId, _threadId }
                };

            // The rename page opens modally, and allowRepeat is passed as true to NavigateAsync.
            await NavigateAsync(ChatEditName, parameters, useModalNavigation: true, allowRepeat: true);

            CanNavigate = true;
        }

        #endregion
    }
}
