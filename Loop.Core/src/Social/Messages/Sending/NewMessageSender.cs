/*
 * Validates outgoing content, builds messages with the factory and hands them to a thread
 * provider, which stores and sends them. Blank text is rejected with a warning on the request.
 * Several images are sent at the same time, each with its own message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.ThreadProviders;

namespace Loop.Core.Social.Messages.Sending
{
    public class NewMessageSender : INewMessageSender
    {
        public const string WarningEmptyTitle = "Empty Message";
        public const string WarningEmptyBody = "Cannot send an empty message";

        private readonly IInstantMessageFactory _instantMessageFactory;
        public NewMessageSender(
            IInstantMessageFactory instantMessageFactory)
        {
            _instantMessageFactory = instantMessageFactory;
        }

        public async Task SendMessage(string text, IMessageThreadProvider messageThreadProvider, ISendMessageRequest sendMessageRequest, CancellationToken? cancellationToken = null)
        {
            // Without a request there is nowhere to show a warning, so both missing arguments
            // return silently.
            if (sendMessageRequest == null || messageThreadProvider == null)
                return;
            // Whitespace-only text such as "  " counts as empty.
            if (string.IsNullOrWhiteSpace(text))
            {
                sendMessageRequest.ShowWarning(WarningEmptyTitle, WarningEmptyBody);
                return;
            }

            var textInstantMessage = _instantMessageFactory.CreateTextMessage(text);

            await messageThreadProvider.SendNewTextMessage(textInstantMessage, sendMessageRequest, cancellationToken)
                ;
        }

        public async Task SendImages(IEnumerable<MessageImage> messageImages,
            IMessageThreadProvider messageThreadProvider, ISendMessageRequest sendMessageRequest)
        {
            // A new image message is made for each image, and all sends start together. The task
            // finishes when every send has finished, and an exception from any send is rethrown
            // from WhenAll.
            await Task.WhenAll(messageImages.Select(messageImage => messageThreadProvider.SendNewImageMessage(messageImage,
                _instantMessageFactory.CreateImageMessage(), sendMessageRequest)))
                .ConfigureAwait(false);
        }
    }
}
