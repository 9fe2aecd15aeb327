/*
 * Reads the ChatMessage its opener passes and derives the two flags the sheet shows its rows by,
 * InfoAvailable and HasText. The info command opens the message info screen with the message and
 * its ThreadId. The copy command puts the text on the clipboard and closes the sheet.
 */
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Options for one chat message: who has read it (for the user's own sent messages) and
    /// copying its text.
    /// </summary>
    public class ChatMessageInfoPopupViewModel : BasePopupViewModel
    {
        private ChatMessage _message;
        private bool _infoAvailable;
        private bool _hasText;
        private IAsyncCommand _navigateToCameraCaptureCommand;
        private IAsyncCommand _copyTextAsyncCommand;

        public ChatMessageInfoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool InfoAvailable
        {
            get => _infoAvailable;
            set => SetProperty(ref _infoAvailable, value);
        }

        public bool HasText
        {
            get => _hasText;
            set => SetProperty(ref _hasText, value);
        }

        /// <summary>
        /// Opens the message's info screen (the sheet's "message info" row binds this name).
        /// </summary>
        public IAsyncCommand NavigateToCameraCaptureCommand => _navigateToCameraCaptureCommand ??= new AsyncCommand(
            NavigateToMessageInfoAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand CopyTextAsyncCommand => _copyTextAsyncCommand ??= new AsyncCommand(
            CopyTextAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            _message = parameters.GetValue<ChatMessage>(NavigationParameterKeys.ChatMessage);
            // True only for a passed message whose IsParticipant flag is false and which IsLocal
            // doesn't report as local; no message gives false.
            InfoAvailable = _message != null && !_message.IsParticipant && !_message.IsLocal();
            // The null-conditional read makes a missing message count as having no text, as does
            // text of only whitespace.
            HasText = !string.IsNullOrWhiteSpace(_message?.Text);
        }

        private async Task NavigateToMessageInfoAsync()
        {
            // Turning CanNavigate off disables both commands through ObservesProperty while the
            // info screen opens; finally turns them back on even if navigation throws.
            CanNavigate = false;
            try
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.MessageInfo, new NavigationParameters
                {
                    { NavigationParameterKeys.ChatMessage, _message },
                    { NavigationParameterKeys.ThreadId, _message.ThreadId }
                });
            }
            finally
            {
                CanNavigate = true;
            }
        }

        private async Task CopyTextAsync()
        {
            // A missing message or missing text copies an empty string, and the sheet closes with
            // no result either way.
            await Clipboard.SetTextAsync(_message?.Text ?? string.Empty);
            await CloseAsync(null);
        }
    }
}
