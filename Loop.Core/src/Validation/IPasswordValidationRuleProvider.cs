/*
 * Extends the base validation contract for passwords with a check against the confirmation entry
 * and separate uppercase, lowercase and digit checks.
 */
using Loop.Core.Validation.Base;

namespace Loop.Core.Validation
{
    public interface IPasswordValidationRuleProvider : IBaseValidationService
    {
        bool PasswordIsSameAsConfirmPassword(string password, string confirmPassword);
        bool ContainsUppercaseLetter(string password);
        bool ContainsLowercaseLetter(string password);
        bool ContainsDigit(string password);
    }
}
