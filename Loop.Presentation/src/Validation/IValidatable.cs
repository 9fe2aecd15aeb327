/*
 * Declares a bindable object that holds validation rules, their error messages and a validity
 * flag, plus a Validate call returning a bool.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Loop.Core.Shared.Validation;

namespace Loop.Presentation.Validation
{
    public interface IValidatable<T> : INotifyPropertyChanged
    {
        List<IValidationRule<T>> Validations { get; }

        List<string> Errors { get; set; }

        bool Validate();

        bool IsValid {get; set;}
    }
}
