/*
 * Holds one thread's summary and its messages, newest first: new messages are inserted at index 0
 * and older pages are appended. Initialize fills the list and LoadOlderMessages extends it. Sends
 * are optimistic: the local message goes in first in Sending status and is replaced by the
 * server's copy on success. Service and MessageReadTransformer must be set, as the factory does,
 * and Initialize must succeed before members that read InstantMessageThreadSummary. Image sends
 * can run concurrently, so that path changes Messages under a lock; text sends and AddMessage do
 * not take it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.Sending;

namespace Loop.Core.Social.Messages.ThreadProviders
{
    public class MessageThreadProvider : IMessageThreadProvider
    {
        /// <summary>
        /// Guards Messages while image sends insert and replace entries.
        /// </summary>
        private readonly object _imageMessageLocker = new object();
        /// <summary>
        /// Page size for both the initial load and each older page.
        /// </summary>
        public const int NumberOfItemsToFetch = 20;

        public List<InstantMessage> Messages = new List<InstantMessage>();

        public int ThreadId => InstantMessageThreadSummary.Id;
        public string Title => InstantMessageThreadSummary.Title;
        public int NumberOfLatestMessages => Messages.Count;
        public IThreadService Service { get; set; }
        public IMessageReadTransformer MessageReadTransformer { get; set; }
        public InstantMessageThreadSummary InstantMessageThreadSummary { get; set; }
        public bool IsGroupThread => InstantMessageThreadSummary.IsGroupThread;
        public bool ThreadHasEvenOlderMessages { get; set; }
        public bool ReplyIsDisabled => InstantMessageThreadSummary.IsLocked;
        public string ReplyDisabledMessage => InstantMessageThreadSummary.LockedMessage;

        public async Task ThreadAccessed()
        {
            await Service.MessageHasBeenReadAsync(ThreadId);
        }

        public void MessagesReadByAllRecipients(IEnumerable<int> messageIds)
        {
            MessageReadTransformer.TransformToBeRead(Messages, messageIds);
        }

        public async Task Initialize(int messageThreadId, CancellationToken? cancellationToken = null)
        {
            var result = await Service.GetMessageThreadAsync(messageThreadId, NumberOfItemsToFetch, cancellationToken)
                .ConfigureAwait(false);
            // On failure all earlier state is kept, and the summary can remain null.
            if (result.IsSuccess)
            {
                var messageThreadSummary = result.Data;
                InstantMessageThreadSummary = messageThreadSummary;
                ThreadHasEvenOlderMessages = messageThreadSummary.ThreadHasEvenOlderMessages;
                // Messages sharing a GuidId are collapsed, and a null list becomes an empty one.
                Messages = messageThreadSummary.Messages?.DistinctBy(x => x.GuidId).ToList() ?? new List<InstantMessage>();
            }
        }

        public bool MessageWasSentByThreadRequester(InstantMessage instantMessage)
        {
            // A message still Sending was created locally, so it counts as the requester's own.
            // Otherwise the sender id is compared with RequestedBy.
            return instantMessage.Status.Equals(MessageStatus.Sending) ||
                   instantMessage.SentBy.Id == InstantMessageThreadSummary.RequestedBy;
        }

        public async Task<List<InstantMessage>> LoadOlderMessages(CancellationToken? cancellationToken = null)
        {
            try
            {
                // The last element is the oldest. An empty list gives index -1, which yields null.
                var oldest = Messages?.ElementAtOrDefault((Messages?.Count ?? 0) - 1);
                // Returns null when there is no usable cursor: nothing is loaded, or the oldest
                // message has a non-positive id.
                if (oldest == null || oldest.Id <= 0)
                    return null;
                var queryResult = await Service
                    .GetOlderMessagesAsync(InstantMessageThreadSummary.Id, oldest.Id, NumberOfItemsToFetch, cancellationToken)
                    .ConfigureAwait(false);
                // A failed query gives an empty list, unlike the null above.
                if (queryResult == null || !queryResult.IsSuccess || queryResult.Data == null)
                    return new List<InstantMessage>();
                ThreadHasEvenOlderMessages = queryResult.Data.ThreadHasEvenOlderMessages;
                // Older messages go at the end. Duplicates are removed only within this page, not
                // against messages already held.
                Messages.AddRange(queryResult.Data.Messages?.DistinctBy(x => x.GuidId).ToList() ?? new List<InstantMessage>());

                return queryResult.Data?.Messages?.DistinctBy(x => x.GuidId).ToList() ?? new List<InstantMessage>();
            }
            catch (Exception)
            {
                return new List<InstantMessage>();
            }
        }

        public async Task SendNewTextMessage(InstantMessage instantMessage, ISendMessageRequest sendMessageRequest, CancellationToken? cancellationToken = null)
        {
            // The message is inserted before the server call. On failure it stays in the list,
            // still in Sending status.
            Messages.Insert(0, instantMessage);
            var commandResult = await Service.SendMessageAsync(InstantMessageThreadSummary.Id, instantMessage, cancellationToken)
                .ConfigureAwait(false);

            if (!commandResult.IsSuccess)
                return;
            var result = commandResult.Data;

            if (result == null)
                return;
            MessageReadTransformer?.TransformToBeReadIfNeeded(result);

            // The message is found by reference. If it was removed in the meantime, the server
            // copy is not stored and no change is reported.
            var oldInstantMessageIndex = Messages.IndexOf(instantMessage);
            if (oldInstantMessageIndex >= 0)
            {
                Messages[oldInstantMessageIndex] = result;
                sendMessageRequest?.MessageThreadHasChanged(commandResult.Data);
            }
        }

        public async Task SendNewImageMessage(MessageImage image, InstantMessage instantMessage, ISendMessageRequest sendMessageRequest, CancellationToken? cancellationToken = null)
        {
            lock (_imageMessageLocker)
            {
                // The placeholder takes the image's GuidId, which AddMessage compares against.
                instantMessage.GuidId = image.GuidId;
                Messages.Insert(0, instantMessage);
            }

            // The upload runs outside the lock, so concurrent image sends do not wait for each
            // other.
            var commandResult = await Service.SendImageMessageAsync(InstantMessageThreadSummary.Id, image, cancellationToken)
                .ConfigureAwait(false);
            if (commandResult.IsSuccess)
            {
                lock (_imageMessageLocker)
                {
                    var sentMessage = commandResult.Data;
                    MessageReadTransformer?.TransformToBeReadIfNeeded(sentMessage);
                    var index = Messages.IndexOf(instantMessage);
                    // Leaving here also releases the lock.
                    if (index < 0)
                        return;

                    // If a message with the server's Id is already in the list, the placeholder is
                    // dropped instead of making a second copy.
                    if (Messages.Any(m => m.Id.Equals(sentMessage.Id)))
                    {
                        Messages.RemoveAt(index);
                    }
                    else
                    {
                        Messages[index] = sentMessage;
                    }

                    sendMessageRequest?.MessageThreadHasChanged(sentMessage);
                }
            }
        }

        public bool AddMessage(InstantMessage instantMessage)
        {
            // A duplicate GuidId is rejected, and false tells the caller nothing was added.
            if (Messages.Any(m => m.GuidId.Equals(instantMessage.GuidId)))
                return false;
            Messages.Insert(0, instantMessage);
            return true;
        }

        public async Task MessageRead(InstantMessage instantMessage, CancellationToken? cancellationToken = null)
        {
            // Marks the whole thread as read through ThreadId.
            await Service.MessageHasBeenReadAsync(ThreadId, cancellationToken);
        }

        public InstantMessageType GetMessageType(InstantMessage instantMessage)
        {
            // No attachment means text, an image attachment means image, and any other attachment
            // type is treated as a file.
            if (instantMessage.Attachment == null)
                return InstantMessageType.TextMessage;
            if (instantMessage.Attachment.Type == InstantMessageAttachmentType.Image)
                return InstantMessageType.ImageMessage;
            return InstantMessageType.FileMessage;
        }
    }
}
