/*
 * Profile field validation contract that adds read-only minimum and maximum character counts.
 */
using Loop.Core.Validation.Base;

namespace Loop.Core.Validation
{
    public interface IEditingProfileFieldValidationRuleProvider : IBaseValidationService
    {
        int MinimumCharacters { get; }
        int MaximumCharacters { get; }
    }
}
