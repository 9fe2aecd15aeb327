/*
 * Checks that a message sent through the thread service reaches an observer that is watching that
 * thread through the messaging notification center. The observer queues each message it is told
 * about. The test waits until exactly one has arrived, compares its thread, body and GuidId with
 * what was sent, and then stops observing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages;
using Loop.Core.Social.Messages.Notifications;
using Loop.Tests.Auth;
using Loop.Tests.People;
using Xunit;

namespace Loop.Tests.Social
{
    public class LiveMessagesTests
    {
        [Fact]
        public async Task A_message_put_to_a_watched_thread_arrives_live_over_the_messaging_hub()
        {
            var app = await PeopleApp.StartAsync();
            var center = app.Get<IMessagingNotificationCenter>();
            var chat = new ChatObserver();
            // The observer is registered before the send, so the pushed message has somewhere to
            // go; without it the wait below would never be met.
            await center.StartObservingNewMessages(902, chat);

            var guid = Guid.NewGuid();
            var sent = await app.Get<IThreadService>().SendMessageAsync(902, new InstantMessage { Body = "Running late", GuidId = guid });
            Assert.True(sent.IsSuccess);
            await AuthHost.UntilAsync(() => chat.Added.Count == 1);

            // The answer and the live message are the one the app sent (its GuidId), so the chat shows it once.
            Assert.Equal(guid, sent.Data.GuidId);
            var message = chat.Added.Single();
            Assert.Equal(902, message.MessageThreadId);
            Assert.Equal("Running late", message.Body);
            Assert.Equal(guid, message.GuidId);
            center.StopObservingNewMessages(chat);
        }

        private sealed class ChatObserver : INewMessageObserver
        {
            /// <summary>
            /// A concurrent queue, because the notification callback adds to it while the test's
            /// polling reads its count.
            /// </summary>
            public ConcurrentQueue<InstantMessage> Added { get; } = new ConcurrentQueue<InstantMessage>();

            public void NewMessageHasBeenAdded(InstantMessage instantMessage) => Added.Enqueue(instantMessage);

            /// <summary>
            /// Read receipts play no part in this test, so they are ignored.
            /// </summary>
            public void MessagesHaveBeenRead(List<int> readMessageIds)
            {
            }
        }
    }
}
