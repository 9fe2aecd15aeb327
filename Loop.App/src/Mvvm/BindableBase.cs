using Loop.Framework.Core.Mvvm;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// The app's models and view models notify their bindings through the framework's
    /// ObservableObject (SetProperty, RaisePropertyChanged, OnPropertyChanged).
    /// </summary>
    public abstract class BindableBase : ObservableObject
    {
    }
}
