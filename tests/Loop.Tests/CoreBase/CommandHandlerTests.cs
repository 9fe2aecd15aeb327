/*
 * Checks how CommandHandler.HandleRemoteCommandAsync turns a remote command into a result, using
 * the always-online connectivity and the key-returning localization from QueryHandlerTests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Loop.Core.Exceptions;
using Loop.Core.RequestHandlers;
using Xunit;

namespace Loop.Tests.CoreBase
{
    public class CommandHandlerTests
    {
        private readonly CommandHandler _handler = new CommandHandler(new QueryHandlerTests.Online(), new QueryHandlerTests.KeyLocalization());

        [Fact]
        public async Task AFailedCommandCarriesTheServerTextAndAFalseResult()
        {
            // A RestApiException from the delegate becomes a failed result. Its only error is the
            // server's text, and its Data is false, the default for bool.
            var result = await _handler.HandleRemoteCommandAsync<bool>(() => throw new RestApiException(HttpStatusCode.Conflict, "Already a member"));

            Assert.False(result.IsSuccess);
            Assert.False(result.Data);
            Assert.Equal("Already a member", result.Errors.Single());
            Assert.IsType<RestApiException>(result.Exception);
        }

        [Fact]
        public async Task DataThatReportsItsOwnStatusDecidesSuccess()
        {
            // Data implementing ISolveZoStatusResult is expected to decide IsSuccess and supply
            // Errors itself, with no exception thrown.
            var refused = await _handler.HandleRemoteCommandAsync(() => Task.FromResult(new ServerAnswer(false, "Group is closed")));
            var accepted = await _handler.HandleRemoteCommandAsync(() => Task.FromResult(new ServerAnswer(true)));

            Assert.False(refused.IsSuccess);
            Assert.Equal("Group is closed", refused.Errors.Single());
            Assert.True(accepted.IsSuccess);
        }

        /// <summary>
        /// Minimal ISolveZoStatusResult carrying a fixed success flag and error list.
        /// </summary>
        private class ServerAnswer : ISolveZoStatusResult
        {
            public ServerAnswer(bool isSuccess, params string[] errors)
            {
                IsSuccess = isSuccess;
                Errors = errors;
            }

            public bool IsSuccess { get; }

            public IEnumerable<string> Errors { get; }
        }
    }
}
