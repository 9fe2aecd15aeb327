/*
 * Base for page navigators: it keeps the navigation service it is given and forwards the back and
 * back-to-root calls to it. The view model calls Setup, which stores the view model and hands it
 * to the subclass as IViewModel so the subclass can do its own wiring. The lifecycle and
 * navigation hooks do nothing unless overridden.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public abstract class BaseNavigator : IBaseNavigator
    {
        IBaseViewModel _viewModel;

        protected readonly INavigationService NavigationService;

        protected abstract void Setup(IViewModel vm);

        protected BaseNavigator(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public void Setup(IBaseViewModel vm)
        {
            _viewModel = vm;
            // For a non-null argument the cast always succeeds, because IBaseViewModel extends
            // IViewModel.
            Setup((IViewModel)vm);
        }

        public virtual void Destroy()
        { }

        public virtual void HandleOnNavigatedFrom(INavigationParameters parameters)
        { }

        public virtual void HandleOnNavigatedTo(INavigationParameters parameters)
        { }

        public virtual async Task GoBack()
        {
            await NavigationService.GoBackAsync();
        }

        public virtual async Task GoBack(INavigationParameters parameters)
        {
            await NavigationService.GoBackAsync(parameters);
        }

        public virtual async Task GoBackToRoot()
        {
            // The parameterless form goes through the extension helper, while the overload calls
            // the service's own method with parameters.
            await NavigationServiceExtensions.GoBackToRootAsync(NavigationService);
        }

        public virtual async Task GoBackToRoot(INavigationParameters parameters)
        {
            await NavigationService.GoBackToRootAsync(parameters);
        }
    }
}
