/*
 * Lets the user pick one posting from a popup list. Postings arrive under the "Postings" key on
 * first navigation. SelectedPostingCommand clears the IsSelected flag on every flagged posting,
 * flags the tapped one and closes the popup through the navigator, which returns that posting
 * under the SelectedPosting key.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Models.Timesheets;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.Popups
{
    public class PostingsPopupViewModel : BasePopupViewModel, IPostingsPopupViewModel
    {
        private List<PostingModel> _postings;

        public PostingsPopupViewModel(ICancellationTokenManager cancellationTokenManager, IPostingPopupPresenter presenter,
            IPostingPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);

            SelectedPostingCommand = new Command<PostingModel>(SelectedPosting);
        }

        public IPostingPopupPresenter Presenter { get; }
        public IPostingPopupNavigator Navigator { get; }
        public Command SelectedPostingCommand { get; }
        public List<PostingModel> Postings
        {
            get => _postings;
            set => SetProperty(ref _postings, value);
        }

        /// <summary>
        /// Occurs when the page is navigated
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Navigating back to this popup leaves the existing list in place; only a new
            // navigation replaces it.
            if (parameters.GetNavigationMode() == NavigationMode.New && parameters.TryGetValue("Postings", out List<PostingModel> postings))
            {
                Postings = postings;
            }
        }

        /// <summary>
        /// Postings must be set before a tap. Example: with posting X flagged and posting Y tapped,
        /// X is cleared, Y is flagged and Y is sent back.
        /// </summary>
        private async void SelectedPosting(PostingModel item)
        {
            // Navigation is disabled until the back navigation task finishes, then re-enabled.
            CanNavigate = false;
            foreach (var posting in Postings.Where(posting => posting.IsSelected))
            {
                posting.IsSelected = false;
            }

            item.IsSelected = true;
            await Navigator.NavigateBack(item);
            CanNavigate = true;
        }
    }
}
