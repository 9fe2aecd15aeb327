/*
 * Minimal view model contract that reports whether the view model was destroyed, plus a generic
 * form that also exposes a typed presenter and navigator.
 */
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public interface IViewModel : IDestructible
    {
        bool IsDestroyed { get; }
    }

    public interface IViewModel<TPresenter, TNavigator> : IViewModel, IDestructible
        where TPresenter : IBasePresenter
        where TNavigator : IBaseNavigator
    {
        TPresenter Presenter { get; }
        TNavigator Navigator { get; }
    }
}
