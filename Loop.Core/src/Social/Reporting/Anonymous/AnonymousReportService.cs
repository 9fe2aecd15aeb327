/*
 * Sends an anonymous report by first creating a new anonymous thread, then posting a text message
 * and/or images to it through the messaging client. Each remote call goes through the command
 * handler, which wraps it in a CommandResult. Image sends run concurrently with Task.WhenAll, and
 * their results are reduced to a single result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.Sending;

namespace Loop.Core.Social.Reporting.Anonymous
{
    public class AnonymousReportService : IAnonymousReportService
    {
        private readonly IMessagingApiClient _messagingApiClient;
        private readonly IInstantMessageFactory _instantMessageFactory;
        private readonly ICommandHandler _commandHandler;

        public AnonymousReportService(IInstantMessageFactory instantMessageFactory, ICommandHandler commandHandler, IMessagingApiClient messagingApiClient)
        {
            _instantMessageFactory = instantMessageFactory;
            _commandHandler = commandHandler;
            _messagingApiClient = messagingApiClient;
        }

        public async Task<CommandResult> Send(string text, IEnumerable<MessageImage>? images,  CancellationToken? cancellationToken = null)
        {
            
            var newThread = await _commandHandler.HandleRemoteCommandAsync<NewThreadCreationDto>(() =>
                _messagingApiClient.CreateAnonymousThread(cancellationToken)).ConfigureAwait(false);

            // Without a created thread there is nowhere to post, so the thread-creation outcome is
            // returned through FromResult and no message is sent.
            if (!newThread.IsSuccess || newThread.Data == null)
            {
                return _commandHandler.FromResult(newThread);
            }

            var thread = newThread.Data;

            var textMessage = _instantMessageFactory.CreateTextMessage(text);

            var textResult = await _commandHandler.HandleRemoteCommandAsync(() =>
                _messagingApiClient.SendAnonymousMessage(thread.ThreadId, textMessage, cancellationToken)).ConfigureAwait(false);
            // With no images, the text result is the final answer; a failed text send also stops
            // here, so no images are sent.
            if (!textResult.IsSuccess || images == null || !images.Any())
            {
                return textResult;
            }

            //if we do have message images, send each one after the text has been created
            var commandResults = await Task.WhenAll(images.Select(messageImage => _commandHandler.HandleRemoteCommandAsync(() =>
                _messagingApiClient.SendAnonymousImageMessage(thread.ThreadId, messageImage)))).ConfigureAwait(false);

            // The first failed image's result is returned if any image fails; otherwise the last
            // image's result is returned.
            return commandResults?.FirstOrDefault(r => !r.IsSuccess) ?? commandResults?.LastOrDefault() ?? new CommandResult
            {
                IsSuccess = false
            };
        }
        /// <summary>
        /// Like Send but with no text message, so images are the only content of the new thread.
        /// </summary>
        public async Task<CommandResult> SendImage(IEnumerable<MessageImage>? images, CancellationToken? cancellationToken = null)
        {

            var newThread = await _commandHandler.HandleRemoteCommandAsync<NewThreadCreationDto>(() =>
                       _messagingApiClient.CreateAnonymousThread(cancellationToken)).ConfigureAwait(false);

            // A thread is still created when images are null or empty; the caller then gets the
            // thread-creation result.
            if (!newThread.IsSuccess || newThread.Data == null || images == null || !images.Any())
            {
                return _commandHandler.FromResult(newThread);
            }

            var thread = newThread.Data;

            //send each image to the newly created thread
            var commandResults = await Task.WhenAll(images.Select(messageImage => _commandHandler.HandleRemoteCommandAsync(() =>
                _messagingApiClient.SendAnonymousImageMessage(thread.ThreadId, messageImage)))).ConfigureAwait(false);

            // With image results success, failure, failure, the second result is returned; with
            // all successes, the last one is. The fallback failure covers a null array.
            return commandResults?.FirstOrDefault(r => !r.IsSuccess) ?? commandResults?.LastOrDefault() ?? new CommandResult
            {
                IsSuccess = false
            };
        }
    }
}
