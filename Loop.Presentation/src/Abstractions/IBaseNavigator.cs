/*
 * Contract the view model uses to hand itself to its navigator, pass on navigation events, and go
 * back one step or to the root, with or without parameters.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public interface IBaseNavigator : IDestructible
    {
        void Setup(IBaseViewModel vm);
        void HandleOnNavigatedFrom(INavigationParameters parameters);
        void HandleOnNavigatedTo(INavigationParameters parameters);

        Task GoBack();
        Task GoBack(INavigationParameters parameters);
        Task GoBackToRoot();
        Task GoBackToRoot(INavigationParameters parameters);
    }
}
