/*
 * Shows a success title and message and returns to the timesheets page when GoBackCommand runs.
 * Initialize reads the values it needs from the navigation parameters, and GoBack passes the
 * stored week and posting to the navigator. CanNavigate is turned off while that navigation is
 * under way.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using System.Windows.Input;

using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public class SuccessPopupViewModel : BasePopupViewModel, ISuccessPopupViewModel, IInitialize
    {
        string _message;
        string _title;

        bool _shouldNavigateBack;

        RosterPeriodDto _selectedPostingWeek;
        PostingModel _selectedPosting;

        #region " Initialization "

        public SuccessPopupViewModel(ICancellationTokenManager cancellationTokenManager,
            ISuccessPopupPresenter presenter, ISuccessPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            GoBackCommand = new AsyncCommand(GoBack);
        }

        #endregion

        #region " ISuccessPopupViewModel implementation "

        public ISuccessPopupPresenter Presenter { get; }

        public ISuccessPopupNavigator Navigator { get; }


        public ICommand GoBackCommand { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public string SuccessTitle
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        #endregion

        #region " IInitialize implementation "

        public void Initialize(INavigationParameters parameters)
        {
            // Message and title are set together, only when both keys are present; if either is
            // missing, both stay at their earlier values.
            if(parameters.TryGetValue<string>("Message", out var message) &&
                    parameters.TryGetValue<string>(NavigationParameterKeys.Title, out var title))
            {
                Message = message;
                SuccessTitle = title;
            }

            // The week and posting are stored only to pass back to the timesheets page on
            // dismissal.
            if(parameters.TryGetValue<RosterPeriodDto>(NavigationParameterKeys.SelectedPostingWeek, out var dto))
            {
                _selectedPostingWeek = dto;
            }

            if(parameters.TryGetValue<PostingModel>(NavigationParameterKeys.SelectedPosting, out var value))
            {
                _selectedPosting = value;
            }

            if (parameters.TryGetValue<bool>(NavigationParameterKeys.ShouldNavigateBack, out var shouldNavigateBack))
            {
                _shouldNavigateBack = shouldNavigateBack;
            }
        }

        #endregion

        #region " Private "

        /// <summary>
        /// Every dismissal goes to the timesheets page, whatever the title or back-navigation flag.
        /// </summary>
        async Task GoBack()
        {
            CanNavigate = false;

            // If Initialize received no week or posting, null values are sent for them.
            await Navigator.GoBackToTimesheetsPage(_selectedPostingWeek, _selectedPosting);

            CanNavigate = true;
        }
        #endregion
    }
}
