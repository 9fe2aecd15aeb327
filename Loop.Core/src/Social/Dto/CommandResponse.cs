/*
 * The outcome of a command: a success flag plus any error strings, exposed as an ISolveZoResult.
 */
using System.Collections.Generic;
using Loop.Core.RequestHandlers;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class CommandResponse : ISolveZoResult
    {
        public bool IsSuccess { get; set; }

        public IEnumerable<string> Errors { get; set; }
    }
}
