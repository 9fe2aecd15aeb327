/*
 * Declares one rule: Validate returns a bool for a value, and ValidationMessage holds the rule's
 * message text.
 */
namespace Loop.Core.Shared.Validation
{
    public interface IValidationRule<in T>
    {
        string ValidationMessage { get; }

        bool Validate(T value);
    }
}
