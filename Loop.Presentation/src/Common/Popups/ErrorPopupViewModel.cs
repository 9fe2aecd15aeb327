/*
 * Shows one or more error messages under a title and decides where to go when the user dismisses
 * them. OnNavigatedTo collects the messages, title, back-navigation flag and the optional
 * timesheet week and posting. GoBack then chooses a destination by comparing the title with
 * translated texts: a violation goes to bank duties or timesheets depending on whether week or
 * posting were given, a swap violation returns to the swaps week page, and anything else just goes
 * back. The flag is handed on in OnNavigatedFrom.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public class ErrorPopupViewModel : BasePopupViewModel, IErrorPopupViewModel
    {
        readonly ILocalizationService _localizationService;
        string _title;

        ObservableCollection<string> _messages;

        bool _shouldNavigateBack;

        RosterPeriodDto _selectedPostingWeek;
        PostingModel _selectedPosting;

        #region " Initialization "

        public ErrorPopupViewModel(ICancellationTokenManager cancellationTokenManager,
            ILocalizationService localizationService,
            IErrorPopupPresenter presenter, IErrorPopupNavigator navigator) : base(cancellationTokenManager)
        {
            _localizationService = localizationService;
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);

            GoBackCommand = new AsyncCommand(GoBack);
        }

        #endregion

        #region " IErrorPopupViewModel implementation "

        public IErrorPopupPresenter Presenter { get; }

        public IErrorPopupNavigator Navigator { get; }


        public ICommand GoBackCommand { get; }

        public ObservableCollection<string> Messages
        {
            get => _messages;
            set => SetProperty(ref _messages, value);
        }

        public string ErrorTitle
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        #endregion

        #region " INavigatedAware "

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            var messages = new List<string>();
			// A single message under "Message" is used only when it is not null or empty.
			if (parameters.TryGetValue<string>("Message", out var message) && !string.IsNullOrEmpty(message))
			{
			    messages.Add(message);
			}

            if (parameters.TryGetValue<IEnumerable<string>>(NavigationParameterKeys.Messages, out var newMessages))
			{
			    // A Messages entry replaces anything from "Message". For example, Message "A" with
			    // Messages ["B","C"] shows B and C only. A null or empty Messages list shows the
			    // translated UnknownError text. If neither key is present, the list is empty.
			    messages = (newMessages?.ToList()?.Any() ?? false) ? newMessages.ToList() : new List<string> { _localizationService.Translate("UnknownError") };

            }

            if (parameters.TryGetValue<bool>(NavigationParameterKeys.ShouldNavigateBack, out var shouldNavigateBack))
            {
                _shouldNavigateBack = shouldNavigateBack;
			}

            if (parameters.TryGetValue<string>(NavigationParameterKeys.Title, out var title))
            {
                ErrorTitle = title;
            }

            if (parameters.TryGetValue<RosterPeriodDto>(NavigationParameterKeys.SelectedPostingWeek, out var dto))
            {
                _selectedPostingWeek = dto;
            }

            if (parameters.TryGetValue<PostingModel>(NavigationParameterKeys.SelectedPosting, out var value))
            {
                _selectedPosting = value;
            }

            // The collection is replaced as a whole so that SetProperty raises one change
            // notification for the bound list.
            Messages = new ObservableCollection<string>(messages);
        }



        /// <summary>
        /// Adds ShouldNavigateBack, false if it never arrived, to the outgoing parameters so the
        /// screen shown next can act on it.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            parameters.Add(NavigationParameterKeys.ShouldNavigateBack, _shouldNavigateBack);
        }

        #endregion

        #region " Private "

        async Task GoBack()
        {
            // ErrorTitle is compared with the current translation, so callers must pass the
            // translated Violation title for this branch. When neither week nor posting is set it
            // goes to bank duties, otherwise to timesheets.
            if (ShouldNavigateToAvailableBankDutiesPage() && ErrorTitle == _localizationService.Translate("Violation"))
            {
                await Navigator.GoBackToAvailableBankDutiesPage();
                return;
            }
            
            if (!ShouldNavigateToAvailableBankDutiesPage() && ErrorTitle == _localizationService.Translate("Violation"))
            {
                await Navigator.GoBackToTimesheetsPage(_selectedPostingWeek, _selectedPosting);
                return;
            }

            // Only reached when the title is not the Violation text. A title equal to the
            // translated SwapViolationTitle returns to the swaps week page, and any other title
            // just goes back.
            if (ErrorTitle == _localizationService.Translate("SwapViolationTitle"))
            {
                await Navigator.GoBackToSwapsWeekPage();
                return;
            }
            await Navigator.GoBack();
        }

        /// <summary>
        /// True only when both are null; if either the week or the posting was received, violations
        /// go to timesheets.
        /// </summary>
        bool ShouldNavigateToAvailableBankDutiesPage() => _selectedPostingWeek == null && _selectedPosting == null;
        #endregion
    }
}
