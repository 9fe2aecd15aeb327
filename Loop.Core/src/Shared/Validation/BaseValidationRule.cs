namespace Loop.Core.Shared.Validation
{
    /// <summary>
    /// Base ValidationRule
    /// </summary>
    public abstract class BaseValidationRule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="validationMessage">Validation message, could contain  {0} placeholder to print property's name (or display name attribute)</param>
        protected BaseValidationRule(string validationMessage)
        {
            // A {0} in the message is meant to be filled with the property's name by whoever
            // formats it.
            this.ValidationMessage = validationMessage;
        }

        public string ValidationMessage { get; }
    }
}
