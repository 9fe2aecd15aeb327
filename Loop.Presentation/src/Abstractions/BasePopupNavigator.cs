/*
 * Popup counterpart of the page navigator base, which forwards back and back-to-root calls to the
 * popup navigation service. Setup stores the view model and passes it to the abstract IViewModel
 * overload. Unlike the page version, Setup is virtual here, so an override must call it to keep
 * the subclass wiring.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public abstract class BasePopupNavigator : IBasePopupNavigator
    {
        IBaseViewModel _viewModel;

        protected readonly IPopupNavigationService PopupNavigationService;

        protected abstract void Setup(IViewModel vm);

        protected BasePopupNavigator(IPopupNavigationService popupNavigationService)
        {
            PopupNavigationService = popupNavigationService;
        }

        public virtual void Setup(IBaseViewModel vm)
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
            await PopupNavigationService.GoBackAsync();
        }

        public virtual async Task GoBack(INavigationParameters parameters)
        {
            await PopupNavigationService.GoBackAsync(parameters);
        }

        public virtual async Task GoBackToRoot()
        {
            // The parameterless form goes through the extension helper with the popup service,
            // while the overload calls the service's own method.
            await NavigationServiceExtensions.GoBackToRootAsync(PopupNavigationService);
        }

        public virtual async Task GoBackToRoot(INavigationParameters parameters)
        {
            await PopupNavigationService.GoBackToRootAsync(parameters);
        }
    }
}
