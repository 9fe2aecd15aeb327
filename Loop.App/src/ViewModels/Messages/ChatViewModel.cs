/*
 * Runs one message thread screen around a thread provider obtained in LoadAsync. Sending, paging
 * back through older messages and handling incoming messages all go through that provider, and
 * each does nothing until it exists. Sent text and images appear at once as pending messages held
 * in a queue. When the sender reports back through MessageThreadHasChanged, the oldest pending
 * entry is filled in from the confirmed message. While observing, the notification center pushes
 * new and read messages from other participants; observing starts after the first load and stops
 * in Destroy. Those callbacks change Messages on the main thread. A return to this screen can
 * deliver picked images, a photo request, a new group name or changed membership.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Social.Messages;
using Loop.Core.Social.Messages.NewMessageThread;
using Loop.Core.Social.Messages.Notifications;
using Loop.Core.Social.Messages.Sending;
using Loop.Core.Social.Messages.ThreadProviders;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// One message thread: its messages (older ones on request), sending text and pictures,
    /// messages arriving while it is open, a message's options, its pictures, surveys sent in it,
    /// and the chat's info. A thread whose replies are locked shows why instead of the input.
    /// </summary>
    public class ChatViewModel : BaseViewModel, IChatViewModel, ISendMessageRequest, INewMessageObserver, IBackButtonAware
    {
        /// <summary>
        /// Static so that the static SetLinkPreviewForPost can reach it. Each constructor
        /// overwrites it, and until one has run, previews are skipped.
        /// </summary>
        private static ILinkPreviewService _linkPreviewService;

        private readonly IMessageThreadService _messageThreadService;
        private readonly IMessageThreadCreator _messageThreadCreator;
        private readonly INewMessageSender _newMessageSender;
        private readonly IMessagingNotificationCenter _messagingNotificationCenter;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IImageModelTransformService _imageModelTransformService;
        private readonly ICameraService _cameraService;
        private readonly IBrowserService _browserService;
        private readonly IUserContext _userContext;
        /// <summary>
        /// Messages shown before the server confirms them, oldest first. Text and image sends share
        /// this queue, so confirmations are matched in the order the sends were queued.
        /// </summary>
        private readonly Queue<ChatMessage> _pendingMessages = new Queue<ChatMessage>();

        /// <summary>
        /// Null until LoadAsync gets a provider; most actions return early while it is null.
        /// </summary>
        private IMessageThreadProvider _provider;
        private int _threadId;
        private string _text;
        private bool _isGroupChat;
        private bool _isSurveyChat;
        private bool _isThreadAdmin;
        private bool _replyIsDisabled;
        private string _replyDisabledMessage;
        private bool _hasOlderMessages;
        /// <summary>
        /// Set when something in the thread changed while it was open, and handed to the inbox as
        /// RefreshMessages when leaving.
        /// </summary>
        private bool _threadChanged;
        private IAsyncCommand _sendCommand;
        private IAsyncCommand _addImageCommand;
        private IAsyncCommand _loadOlderMessagesCommand;
        private IAsyncCommand _chatInfoCommand;
        private IAsyncCommand _replyDisabledCommand;
        private IAsyncCommand<ChatMessage> _messageSelectedCommand;
        private IAsyncCommand<ChatMessage> _navigateToMessageImageCommand;
        private IAsyncCommand<ChatMessage> _fillSurveyCommand;
        private IAsyncCommand<string> _hyperlinkPressedCommand;

        public ChatViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            IMessageThreadCreator messageThreadCreator,
            INewMessageSender newMessageSender,
            IMessagingNotificationCenter messagingNotificationCenter,
            IPopupNavigationService popupNavigationService,
            IImageModelTransformService imageModelTransformService,
            ICameraService cameraService,
            IBrowserService browserService,
            ILinkPreviewService linkPreviewService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _messageThreadCreator = messageThreadCreator;
            _newMessageSender = newMessageSender;
            _messagingNotificationCenter = messagingNotificationCenter;
            _popupNavigationService = popupNavigationService;
            _imageModelTransformService = imageModelTransformService;
            _cameraService = cameraService;
            _browserService = browserService;
            _userContext = userContext;
            _linkPreviewService = linkPreviewService;
            // Registers the tokens that these methods later fetch by name.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(SendAsync), nameof(LoadOlderMessagesAsync));
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        public int ThreadId
        {
            get => _threadId;
            set => SetProperty(ref _threadId, value);
        }

        public ObservableRangeCollection<ChatMessage> Messages { get; } = new ObservableRangeCollection<ChatMessage>();

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public bool ReplyIsDisabled
        {
            get => _replyIsDisabled;
            set => SetProperty(ref _replyIsDisabled, value);
        }

        public string ReplyDisabledMessage
        {
            get => _replyDisabledMessage;
            set => SetProperty(ref _replyDisabledMessage, value);
        }

        public bool HasOlderMessages
        {
            get => _hasOlderMessages;
            set => SetProperty(ref _hasOlderMessages, value);
        }

        /// <summary>
        /// Set by the page, which scrolls to the newest message.
        /// </summary>
        public Action ScrollToBottomAction { get; set; }

        /// <summary>
        /// Sends the text written; empty text is answered with a warning.
        /// </summary>
        public IAsyncCommand SendCommand => _sendCommand ??= new AsyncCommand(SendAsync);

        /// <summary>
        /// HandleReturnAsync reads picked images or a capture request when this screen is returned
        /// to.
        /// </summary>
        public IAsyncCommand AddImageCommand => _addImageCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.ChatGalleryPopup), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Disabled while busy, so two loads cannot interleave their insertions at the top of the
        /// list.
        /// </summary>
        public IAsyncCommand LoadOlderMessagesCommand => _loadOlderMessagesCommand ??= new AsyncCommand(LoadOlderMessagesAsync, () => !IsBusy)
            .ObservesProperty(() => IsBusy);

        /// <summary>
        /// The admin, group and survey flags passed here are the ones computed by the last
        /// LoadAsync.
        /// </summary>
        public IAsyncCommand ChatInfoCommand => _chatInfoCommand ??= new AsyncCommand(() => NavigateAsync(NavigationRoutes.ChatInfo, new NavigationParameters
        {
            { NavigationParameterKeys.ThreadId, ThreadId },
            { NavigationParameterKeys.IsAdmin, _isThreadAdmin },
            { NavigationParameterKeys.IsGroupChat, _isGroupChat },
            { NavigationParameterKeys.IsSurveyChat, _isSurveyChat }
        }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Tells why the thread takes no replies.
        /// </summary>
        public IAsyncCommand ReplyDisabledCommand => _replyDisabledCommand ??= new AsyncCommand(ShowReplyDisabledAsync);

        public IAsyncCommand<ChatMessage> MessageSelectedCommand => _messageSelectedCommand ??= new AsyncCommand<ChatMessage>(
            message => _popupNavigationService.NavigateAsync(NavigationRoutes.ChatMessageInfoPopup, new NavigationParameters
            {
                { NavigationParameterKeys.ChatMessage, message }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<ChatMessage> NavigateToMessageImageCommand => _navigateToMessageImageCommand ??= new AsyncCommand<ChatMessage>(
            message => NavigateAsync(NavigationRoutes.ChatImage, new NavigationParameters { { NavigationParameterKeys.ChatMessage, message } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Opens the survey a message brings.
        /// </summary>
        public IAsyncCommand<ChatMessage> FillSurveyCommand => _fillSurveyCommand ??= new AsyncCommand<ChatMessage>(message =>
        {
            // A message without a readable survey id does nothing.
            var surveyId = SurveyIdOf(message);
            return surveyId == null ? Task.CompletedTask : NavigateAsync(NavigationRoutes.FillSurvey, new NavigationParameters
            {
                { NavigationParameterKeys.SurveyId, surveyId.Value }
            });
        }, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<string> HyperlinkPressedCommand => _hyperlinkPressedCommand ??= new AsyncCommand<string>(url => _browserService.OpenAsync(url));

        /// <summary>
        /// Loads the preview of a link a message's text holds, once.
        /// </summary>
        public static async Task SetLinkPreviewForPost(ChatMessage message)
        {
            // Skipped when no instance has set the service yet, when the message is null, or when
            // the message reports it cannot preview a link.
            if (_linkPreviewService == null || message == null || !message.CanPreviewLink())
            {
                return;
            }

            // The text is split only on spaces and newlines, so a link followed directly by a
            // comma stays joined to it.
            var url = message.Text.Split(' ', '\n').FirstOrDefault(x => _linkPreviewService.HasValidUrl(x));
            if (url == null)
            {
                return;
            }

            // The loading flag is cleared whatever the result; a failed or invalid preview leaves
            // LinkPreview unchanged.
            message.LinkPreviewLoading = true;
            var result = await _linkPreviewService.GetLinkPreview(url, null);
            message.LinkPreviewLoading = false;
            if (result.IsSuccess && result.Data?.IsValid == true)
            {
                message.LinkPreview = result.Data;
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A return only handles what the closed screen handed back; the thread reloads only
            // when those results call for it.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await HandleReturnAsync(parameters);
                return;
            }

            // A recipient id creates a thread for that person and uses its id; otherwise the
            // thread id comes in directly.
            if (parameters.TryGetValue(NavigationParameterKeys.CreateMessageThreadForRecipient, out int recipientId))
            {
                ThreadId = await _messageThreadCreator.CreateMessageThreadForRecipient(recipientId);
            }
            else
            {
                ThreadId = parameters.GetValue<int>(NavigationParameterKeys.ThreadId);
            }

            // Observing starts only after the first load, so _provider already exists when new
            // messages arrive.
            await LoadAsync();
            await _messagingNotificationCenter.StartObservingNewMessages(ThreadId, this);
        }

        public override void Destroy()
        {
            // Stops the notification center from calling back into a destroyed screen.
            _messagingNotificationCenter.StopObservingNewMessages(this);
            base.Destroy();
        }

        public async Task<bool> OnBackButtonPress()
        {
            // Goes through the override below, so the inbox still gets the RefreshMessages flag;
            // returning true reports the press as handled.
            await NavigateBackAsync();
            return true;
        }

        /// <summary>
        /// The inbox is told to reload when the thread was written in.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // The flag is added even when it is false, and callers' parameters are extended rather
            // than replaced.
            parameters ??= new NavigationParameters();
            parameters.Add(NavigationParameterKeys.RefreshMessages, _threadChanged);
            return base.NavigateBackAsync(parameters);
        }

        public void ScrollToBottom() => ScrollToBottomAction?.Invoke();

        public void MessageThreadHasChanged(InstantMessage sentMessage = null)
        {
            // Set even when no message is given, so the inbox reloads on return.
            _threadChanged = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (sentMessage == null)
                {
                    return;
                }

                // The oldest pending entry takes the confirmed message's data: after sending "a"
                // and then a picture, the first confirmation fills in "a".
                var pending = _pendingMessages.Count > 0 ? _pendingMessages.Dequeue() : null;
                if (pending != null)
                {
                    pending.Map(sentMessage, _userContext.Id, sentMessage.HasBeenRead == true);
                }
                else if (Messages.All(x => x.Id != sentMessage.Id))
                {
                    Messages.Add(ToChatMessage(sentMessage));
                }

                ScrollToBottom();
            });
        }

        public void ShowWarning(string warningTitle, string warningBody)
        {
            MainThread.BeginInvokeOnMainThread(async () => await _popupNavigationService.NavigateAsync(NavigationRoutes.ChatWarningPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, warningTitle },
                { NavigationParameterKeys.Message, warningBody }
            }));
        }

        public void NewMessageHasBeenAdded(InstantMessage instantMessage)
        {
            // Ignores messages for other threads and ones the provider's AddMessage does not
            // accept.
            if (_provider == null || instantMessage?.MessageThreadId != ThreadId || !_provider.AddMessage(instantMessage))
            {
                return;
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Messages.Add(ToChatMessage(instantMessage));
                ScrollToBottom();
                // The message is marked read only after it has been shown.
                await _provider.MessageRead(instantMessage);
            });
        }

        public void MessagesHaveBeenRead(List<int> readMessageIds)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                foreach (var message in Messages.Where(x => readMessageIds.Contains(x.Id)))
                {
                    // Every shown message whose id is listed is marked as sent and read.
                    message.SetMessageStatus(MessageStatus.Sent, true);
                }
            });
        }

        /// <summary>
        /// A refresh reloads the whole thread, including title, reply lock and admin rights.
        /// </summary>
        protected override Task RefreshAsync() => LoadAsync();

        private async Task LoadAsync()
        {
            IsBusy = true;
            // A null provider or summary leaves the previous messages and title in place.
            _provider = await _messageThreadService.GetMessageThreadProviderAsync(ThreadId, GetCancellationToken(nameof(LoadAsync)));
            var summary = _provider?.InstantMessageThreadSummary;
            if (summary != null)
            {
                Title = summary.Title;
                _isGroupChat = summary.IsGroupThread;
                ReplyIsDisabled = _provider.ReplyIsDisabled;
                ReplyDisabledMessage = _provider.ReplyDisabledMessage;
                HasOlderMessages = _provider.ThreadHasEvenOlderMessages;
                // Messages are sorted oldest first; a null message list shows none.
                Messages.ReplaceRange((summary.Messages ?? new List<InstantMessage>()).OrderBy(x => x.SentOn).Select(ToChatMessage));
                // Any survey message marks the chat as a survey chat for chat info.
                _isSurveyChat = Messages.Any(x => x.IsSurvey);
                // Tells the provider the thread was opened, before admin rights are read.
                await _provider.ThreadAccessed();
                await LoadThreadAdminAsync();
            }

            IsBusy = false;
            // Scrolls even when loading failed.
            ScrollToBottom();
        }

        private async Task LoadThreadAdminAsync()
        {
            var participants = await _messageThreadService.GetAllParticipantsAsync(ThreadId);
            // Admin only when the current user is listed with thread admin rights; a failed lookup
            // means not admin.
            _isThreadAdmin = participants.IsSuccess && participants.Data?.Any(x => x.Id == _userContext.Id && x.IsThreadAdmin) == true;
        }

        private async Task LoadOlderMessagesAsync()
        {
            if (_provider == null || !HasOlderMessages)
            {
                return;
            }

            IsBusy = true;
            var older = await _provider.LoadOlderMessages(GetCancellationToken(nameof(LoadOlderMessagesAsync)));
            if (older != null)
            {
                // Inserting newest first at index 0 leaves them oldest first: messages at 9:00,
                // 9:05 and 9:10 end up in that order, ahead of those already shown.
                foreach (var message in older.OrderByDescending(x => x.SentOn))
                {
                    Messages.Insert(0, ToChatMessage(message));
                }
            }

            // Paging stops once the provider reports nothing older remains.
            HasOlderMessages = _provider.ThreadHasEvenOlderMessages;
            IsBusy = false;
        }

        private async Task SendAsync()
        {
            if (_provider == null)
            {
                return;
            }

            // A thread whose replies are locked explains why instead of sending.
            if (ReplyIsDisabled)
            {
                await ShowReplyDisabledAsync();
                return;
            }

            // When offline, a popup shows and the typed text is kept.
            if (!IsInternetConnected)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ChatNoInternetPopup);
                return;
            }

            var text = Text;
            // Only non-blank text gets a pending message and clears the input. The sender still
            // receives the original, untrimmed text, blank or not.
            if (!string.IsNullOrWhiteSpace(text))
            {
                AddPending(new ChatMessage(LocalizationService, null) { Text = text.Trim(), ThreadId = ThreadId });
                Text = string.Empty;
            }

            await _newMessageSender.SendMessage(text, _provider, this, GetCancellationToken(nameof(SendAsync)));
        }

        private async Task SendImagesAsync(IEnumerable<MediaAsset> images)
        {
            // Images are dropped silently when no provider exists or replies are locked.
            if (_provider == null || ReplyIsDisabled)
            {
                return;
            }

            var messageImages = new List<MessageImage>();
            foreach (var image in images)
            {
                // One pending message per image, queued in image order, so confirmations line up
                // with them.
                AddPending(new ChatMessage(LocalizationService, image) { ThreadId = ThreadId });
                messageImages.Add(await _imageModelTransformService.GenerateMessageImage(image));
            }

            // All images go out in one call after each has been converted.
            await _newMessageSender.SendImages(messageImages, _provider, this);
        }

        private Task ShowReplyDisabledAsync() =>
            _popupNavigationService.NavigateAsync(NavigationRoutes.ChatNoReplyPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, Title },
                { NavigationParameterKeys.Message, ReplyDisabledMessage }
            });

        private void AddPending(ChatMessage message)
        {
            _pendingMessages.Enqueue(message);
            // Shown and scrolled into view at once, before the server answers.
            Messages.Add(message);
            ScrollToBottom();
        }

        private async Task HandleReturnAsync(INavigationParameters parameters)
        {
            // Several results can arrive in one return, and they are handled in this order.
            if (parameters.TryGetValue(NavigationParameterKeys.PhotosGallery, out List<MediaAsset> images) && images?.Any() == true)
            {
                await SendImagesAsync(images);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.CapturePhoto, out bool capture) && capture)
            {
                // An unsuccessful capture sends nothing.
                var photo = await _cameraService.CapturePhotoAsync();
                if (photo.IsSuccess)
                {
                    await SendImagesAsync(new[] { photo.MediaAsset });
                }
            }

            if (parameters.TryGetValue(NavigationParameterKeys.GroupChatName, out string name))
            {
                // A renamed group updates the title without reloading the thread.
                Title = name;
                _threadChanged = true;
            }

            if ((parameters.TryGetValue(NavigationParameterKeys.ParticipantsChanged, out bool participantsChanged) && participantsChanged)
                || (parameters.TryGetValue(NavigationParameterKeys.AdminChanged, out bool adminChanged) && adminChanged))
            {
                _threadChanged = true;
                // Membership or admin changes reload the whole thread, which also re-reads admin
                // rights.
                await LoadAsync();
            }
        }

        private ChatMessage ToChatMessage(InstantMessage message) =>
            new ChatMessage(LocalizationService, message, _provider?.InstantMessageThreadSummary?.RequestedBy ?? _userContext.Id, message.HasBeenRead == true);

        /// <summary>
        /// A survey's id is the last part of its attachment's address, or its name.
        /// </summary>
        private static Guid? SurveyIdOf(ChatMessage message)
        {
            // Candidates are tried in order: first the last piece of the Url split on '/' and '=',
            // once trailing slashes are removed, then Name, then Text. An address ending in
            // "id=X/" yields X when X parses as a Guid; nothing parsing gives null.
            var attachment = message?.Attachment;
            var candidates = new[] { attachment?.Url?.TrimEnd('/').Split('/', '=').LastOrDefault(), attachment?.Name, attachment?.Text };
            foreach (var candidate in candidates)
            {
                if (Guid.TryParse(candidate, out var id))
                {
                    return id;
                }
            }

            return null;
        }
    }
}
