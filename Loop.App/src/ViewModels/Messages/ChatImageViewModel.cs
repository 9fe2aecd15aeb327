/*
 * Shows a single chat image together with its sender and a formatted timestamp, all taken from the
 * ChatMessage passed in the navigation parameters.
 */
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Media;
using Loop.Core.Utilities;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    public class ChatImageViewModel : BaseViewModel
    {
        MediaAsset _image;
        string _sender;
        string _date;

        public string Sender
        {
            get => _sender;
            set => SetProperty(ref _sender, value);
        }

        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public MediaAsset Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }

        public ChatImageViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager
        ) : base(navigationService, localizationService, connectivityService, cancellationTokenManager) { }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            var message = parameters.GetValue<ChatMessage>(NavigationParameterKeys.ChatMessage);
            // Without a message the properties keep their previous values, so nothing in the view
            // changes.
            if (message == null) return;
            Image = message.Image;
            Sender = message.Name;
            // The timestamp is formatted once here into the display string that Date exposes.
            Date = message.DateTime.ToMessagesImageFormatTimestamp();
        }
    }
}
