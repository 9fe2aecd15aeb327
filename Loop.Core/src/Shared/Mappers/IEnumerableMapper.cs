/*
 * Declares mapping a TInput sequence to a TOutput sequence, with variance allowing derived inputs
 * and base outputs.
 */
using System.Collections.Generic;

namespace Loop.Core.Shared.Mappers
{
    public interface IEnumerableMapper<out TOutput, in TInput>
    {
        IEnumerable<TOutput> Map(IEnumerable<TInput> elements);
    }
}
