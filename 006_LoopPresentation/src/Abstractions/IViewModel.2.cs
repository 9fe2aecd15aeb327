using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    /// <summary>
    /// Gives a view model typed access to its own presenter and navigator.
    /// </summary>
    public interface IViewModel<TPresenter, TNavigator> : IViewModel, IDestructible
        where TPresenter : IBasePresenter
        where TNavigator : IBaseNavigator
    {
        TPresenter Presenter { get; }
        TNavigator Navigator { get; }
    }
}
