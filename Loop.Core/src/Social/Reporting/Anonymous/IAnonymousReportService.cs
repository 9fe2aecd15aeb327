/*
 * Declares sending an anonymous report either with text and images or with images alone, each
 * returning a CommandResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Reporting.Anonymous
{
    public interface IAnonymousReportService
    {
        Task<CommandResult> Send(string text, IEnumerable<MessageImage> images, CancellationToken? cancellationToken = null);

        Task<CommandResult> SendImage(IEnumerable<MessageImage> images, CancellationToken? cancellationToken = null);
    }
}
