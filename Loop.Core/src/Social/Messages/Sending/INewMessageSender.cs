/*
 * Declares sending either text or a batch of MessageImage values through an
 * IMessageThreadProvider. An ISendMessageRequest is passed along, and it exposes the
 * thread-changed and warning callbacks.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.ThreadProviders;

namespace Loop.Core.Social.Messages.Sending
{
    public interface INewMessageSender
    {
        Task SendMessage(
            string text,
            IMessageThreadProvider messageThreadProvider,
            ISendMessageRequest sendMessageRequest,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Unlike SendMessage, this overload accepts no cancellation token, so a batch of images
        /// cannot be cancelled through this signature.
        /// </summary>
        Task SendImages(
            IEnumerable<MessageImage> messageImages, 
            IMessageThreadProvider messageThreadProvider,
            ISendMessageRequest sendMessageRequest);
    }
}
