/*
 * Navigation helper for the swaps summary screen: it hands the navigation service to its base
 * class, and when the base calls Setup it keeps the view model cast to its summary interface.
 */
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps
{
    public class SwapsSummaryNavigator : BaseNavigator, ISwapsSummaryNavigator
    {
        private readonly INavigationService _navigationService;
        private ISwapsSummaryViewModel _viewModel;

        public SwapsSummaryNavigator(INavigationService navigationService)
            : base(navigationService)
        {
            _navigationService = navigationService;
        }


        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISwapsSummaryViewModel)vm;
        }
    }
}
