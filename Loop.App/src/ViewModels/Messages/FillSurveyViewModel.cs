/*
 * Loads a survey by id on first navigation and turns its questions into models, sorted by their
 * Order value. When the answers popup returns, the mark is cleared on the question that was being
 * edited; _editedQuestion is the state the command and the navigation callback share for this.
 * Send marks each required question that has no answer. If any is marked, it shows the warning and
 * stops; otherwise the mapper builds the answers from the loaded survey and the models, and the
 * service sends them. On success it navigates back; a failed send, like a failed load, opens the
 * warning popup with the response's reason or error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Models.Messages.Mappers;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Premium.Dto.Surveys;
using Loop.Core.Social.Premium.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// Fills a survey sent in a chat: each question answered in place (free text) or through the
    /// answers popup (choices), then sent. A required question left unanswered is marked and the
    /// survey warning shown instead of sending.
    /// </summary>
    public class FillSurveyViewModel : BaseViewModel
    {
        private readonly ISurveysService _surveysService;
        private readonly ISurveyMapper _surveyMapper;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Null until a load succeeds; SendAsync hands it to the mapper as it is.
        /// </summary>
        private SurveyDetailsDto _survey;
        private string _message;
        private List<SurveyQuestionModel> _questions = new List<SurveyQuestionModel>();
        /// <summary>
        /// The question passed to the answers popup; a question coming back from the popup clears
        /// its mark only when it equals this one.
        /// </summary>
        private SurveyQuestionModel _editedQuestion;
        private IAsyncCommand _sendCommand;
        private IAsyncCommand<SurveyQuestionModel> _editQuestionCommand;

        public FillSurveyViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ISurveysService surveysService,
            ISurveyMapper surveyMapper,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _surveysService = surveysService;
            _surveyMapper = surveyMapper;
            _popupNavigationService = popupNavigationService;
            // Loading and sending get separate tokens, keyed by the names of the methods that ask
            // for them.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(SendAsync));
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public List<SurveyQuestionModel> Questions
        {
            get => _questions;
            set => SetProperty(ref _questions, value);
        }

        /// <summary>
        /// Disabled while a load or a send runs, and checked again whenever IsBusy changes.
        /// </summary>
        public IAsyncCommand SendCommand => _sendCommand ??= new AsyncCommand(SendAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        /// <summary>
        /// Opens a choice question's answers.
        /// </summary>
        public IAsyncCommand<SurveyQuestionModel> EditQuestionCommand => _editQuestionCommand ??= new AsyncCommand<SurveyQuestionModel>(question =>
        {
            // Stored before the popup opens so OnNavigatedTo can recognise the question when the
            // popup returns.
            _editedQuestion = question;
            return _popupNavigationService.NavigateAsync(NavigationRoutes.SurveyAnswerPopup, new NavigationParameters
            {
                { NavigationParameterKeys.SurveyQuestion, question }
            });
        });

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only the first navigation loads; any later one is a return from a popup and may
            // carry the edited question back.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await LoadAsync(parameters.GetValue<Guid>(NavigationParameterKeys.SurveyId));
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.SurveyQuestion, out SurveyQuestionModel question) && question == _editedQuestion)
            {
                // The mark is cleared whether or not an answer was chosen; the next Send works it
                // out again.
                question.IsInvalid = false;
            }
        }

        private async Task LoadAsync(Guid surveyId)
        {
            IsBusy = true;
            var result = await _surveysService.GetSurveyByIdAsync(surveyId, GetCancellationToken(nameof(LoadAsync)));
            // A null Data or a null Survey both end in the warning branch.
            _survey = result.Data?.Survey;
            if (_survey != null)
            {
                Title = _survey.Title;
                Message = _survey.Message;
                // Missing questions become an empty list; Order values 3, 1, 2 show as 1, 2, 3,
                // and each model gets the translated placeholder texts.
                Questions = (_survey.Questions ?? new List<QuestionDto>()).OrderBy(x => x.Order)
                    .Select(x => new SurveyQuestionModel(x, LocalizationService.Translate("SelectAnswer"), LocalizationService.Translate("WriteAnswer")))
                    .ToList();
            }
            else
            {
                // Uses the reason from the response data, or else the response's error message.
                await ShowWarningAsync(result.Data?.Reason ?? result.ErrorMessage);
            }

            // Reset on both branches so the command is enabled again after a failed load.
            IsBusy = false;
        }

        private async Task SendAsync()
        {
            foreach (var question in Questions)
            {
                // A question counts as answered when HasAnswer is true or MultipleAnswers holds at
                // least one item; a null list gives null, which is not true. Example: required, no
                // text, an empty list, so it is marked. Every mark is recomputed, so marks from an
                // earlier try are cleared.
                question.IsInvalid = question.IsRequired && !question.HasAnswer && question.MultipleAnswers?.Any() != true;
            }

            if (Questions.Any(x => x.IsInvalid))
            {
                await ShowWarningAsync(LocalizationService.Translate("AnswerRequiredQuestions"));
                return;
            }

            var answers = _surveyMapper.MapSurveyInputModel(_survey, Questions);
            // A null mapping ends Send silently: nothing is sent and no warning is shown.
            if (answers == null)
            {
                return;
            }

            // IsBusy covers only the network call, which disables SendCommand while it runs.
            IsBusy = true;
            var result = await _surveysService.SendSurveyAsync(answers, GetCancellationToken(nameof(SendAsync)));
            IsBusy = false;
            if (result.IsSuccess)
            {
                await NavigateBackAsync();
            }
            else
            {
                await ShowWarningAsync(result.Data?.Reason ?? result.ErrorMessage);
            }
        }

        /// <summary>
        /// The title falls back to the translated "FillSurvey" when no survey title was loaded.
        /// </summary>
        private Task ShowWarningAsync(string message) =>
            _popupNavigationService.NavigateAsync(NavigationRoutes.SurveyWarningPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, Title ?? LocalizationService.Translate("FillSurvey") },
                { NavigationParameterKeys.Message, message }
            });
    }
}
