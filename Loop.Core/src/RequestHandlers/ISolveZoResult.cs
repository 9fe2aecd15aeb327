/*
 * Result shape exposing an Errors list; the status variant adds an IsSuccess flag.
 */
using System.Collections.Generic;

namespace Loop.Core.RequestHandlers
{
    public interface ISolveZoResult
    {
        IEnumerable<string> Errors { get; }
    }
    public interface ISolveZoStatusResult : ISolveZoResult
    {
        bool IsSuccess { get; }
    }
}
