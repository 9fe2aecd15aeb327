/*
 * Shows a list of posting weeks in a popup and lets the user pick one. The list arrives as a
 * navigation parameter on first navigation. A tap runs SelectedWeekCommand, which moves the
 * selection flag to the tapped week and closes the popup through the navigator, returning that
 * week to the caller.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.Popups
{
    public class PostingWeeksPopupViewModel : BasePopupViewModel, IPostingWeeksPopupViewModel
    {
        private List<RosterPeriodDto> _postingWeeks;

        public PostingWeeksPopupViewModel(IPostingWeeksPopupPresenter presenter,
            IPostingWeeksPopupNavigator navigator, ICancellationTokenManager cancellationTokenManager) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);

            SelectedWeekCommand = new Command<RosterPeriodDto>(SelectedWeek);
        }

        public IPostingWeeksPopupPresenter Presenter { get; }
        public IPostingWeeksPopupNavigator Navigator { get; }
        public List<RosterPeriodDto> PostingWeeks
        {
            get => _postingWeeks;
            set => SetProperty(ref _postingWeeks, value);
        }
        public Command SelectedWeekCommand { get; }

        /// <summary>
        /// Occurs when the page is navigated
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a fresh navigation loads the list; coming back to this popup from another page
            // keeps the current list.
            if (parameters.GetNavigationMode() == NavigationMode.New && parameters.TryGetValue("PostingWeeks", out List<RosterPeriodDto> postingWeeks))
            {
                PostingWeeks = postingWeeks;
            }
        }

        /// <summary>
        /// PostingWeeks must be set before a tap. Example: with week A flagged and week B tapped, A
        /// is cleared, B is flagged and B is returned, leaving only B flagged.
        /// </summary>
        private async void SelectedWeek(RosterPeriodDto item)
        {
            // CanNavigate stays false while the back navigation is awaited.
            CanNavigate = false;
            foreach (var postingWeek in PostingWeeks.Where(postingWeek => postingWeek.IsSelected))
            {
                postingWeek.IsSelected = false;
            }

            item.IsSelected = true;
            await Navigator.NavigateBack(item);
            CanNavigate = true;
        }
    }
}
