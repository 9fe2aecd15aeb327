/*
 * Keeps at most one error message per property name and reports it through INotifyDataErrorInfo so
 * bindings can show it. A subclass calls Validate with a rule, a message and a property name
 * whenever that value changes. Validate stores or removes the message, then raises ErrorsChanged
 * and a HasErrors notification only when the stored state really changes. IsValid and
 * ValidationMessage are plain bindable properties that Validate never sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// A screen whose values are checked as they change: each failed rule files its message under
    /// a property until the rule passes again.
    /// </summary>
    public abstract class BaseValidationViewModel : BaseViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// A later failing rule for the same property replaces the earlier message.
        /// </summary>
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
        private bool _isValid = true;
        private string _validationMessage;

        protected BaseValidationViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => _errors.Any();

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public string ValidationMessage
        {
            get => _validationMessage;
            set => SetProperty(ref _validationMessage, value);
        }

        /// <summary>
        /// A null name gets an empty list. Any other name gets zero or one message.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
            => propertyName != null && _errors.TryGetValue(propertyName, out var message) ? new[] { message } : Array.Empty<string>();

        /// <summary>
        /// Files the message under the property when the rule fails, and clears it when it passes.
        /// </summary>
        protected bool Validate(Func<bool> rule, string message, string propertyName)
        {
            var isValid = rule();
            // A passing rule counts as a change only if a message was removed. A failing rule
            // counts only when the message is new or different, so failing twice with the same
            // text notifies once.
            var changed = isValid ? _errors.Remove(propertyName) : !_errors.TryGetValue(propertyName, out var old) || old != message;

            if (!isValid)
            {
                _errors[propertyName] = message;
            }

            if (changed)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
                // HasErrors is computed from the dictionary, so it must be raised by hand.
                RaisePropertyChanged(nameof(HasErrors));
            }

            return isValid;
        }
    }
}
