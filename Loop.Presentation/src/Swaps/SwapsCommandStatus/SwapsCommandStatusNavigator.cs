using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    /// <summary>
    /// Where the user goes after a swap command: the summary (which clears the pages above it),
    /// back to the swaps week past the request details, or the main menu.
    /// </summary>
    public class SwapsCommandStatusNavigator : BaseNavigator, ISwapsCommandStatusNavigator
    {
        private ISwapsCommandStatusViewModel _viewModel;

        public SwapsCommandStatusNavigator(INavigationService navigationService) : base(navigationService)
        {
        }

        protected override void Setup(IViewModel vm) => _viewModel = (ISwapsCommandStatusViewModel)vm;

        public async Task NavigateToSwapsSummaryAsync()
        {
            await NavigationService.NavigateAsync("SwapsSummaryPage", new NavigationParameters { { NavigationParameterKeys.ClearNavigationStack, true } });
        }

        public async Task NavigateToSwapsWeekPageAsync()
        {
            await NavigationService.NavigateAsync("../../", new NavigationParameters { { NavigationParameterKeys.LoadedSwapDutyAssignments, true } });
        }

        public async Task NavigateToMoreMenuPageAsync()
        {
            await GoBackToRoot();
        }
    }
}
