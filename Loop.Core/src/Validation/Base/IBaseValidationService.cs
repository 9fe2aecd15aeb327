/*
 * Common validation contract for text input, covering overall validity, emptiness and length
 * checks, and turning groups of messages into one string or a list.
 */
using Loop.Core.Utilities;
using System.Collections.Generic;

namespace Loop.Core.Validation.Base
{
    public interface IBaseValidationService
    {
        bool IsValid(string term);
        bool HasValidLength(string term);
        /// <summary>
        /// Nullable bounds let a caller pass null for either limit.
        /// </summary>
        bool HasValidLength(string term, int? minimumValidLength, int? maximumValidLength);
        bool IsEmpty(string term);
        string GetValidationMessage(params IEnumerable<string>[] args);
        IList<string> GetValidationMessages(params IEnumerable<string>[] args);
    }
}
