/*
 * Closes the postings popup and returns the chosen posting to the page underneath under the
 * SelectedPosting key, using the popup navigation service held by the base navigator.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Core.Roster.Models.Timesheets;

namespace Loop.Presentation.Timesheets.Popups
{
    public class PostingPopupNavigator : BasePopupNavigator, IPostingPopupNavigator
    {
        private IPostingsPopupViewModel _viewModel;

        public PostingPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService) { }

        /// <summary>
        /// The cast throws InvalidCastException for any view model that is not an
        /// IPostingsPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IPostingsPopupViewModel)vm;
        }

        public async Task NavigateBack(PostingModel personPostingPerUnit)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.SelectedPosting, personPostingPerUnit } });
        }
    }
}
