/*
 * Takes a SurveyQuestionModel from its opener, shows its answers, and fills in that same object
 * before closing with it under SurveyQuestion. A single choice question writes the tapped answer
 * to Answer and closes at once. A multiple choice question waits for DoneSelectionCommand, which
 * gathers the checked answers. The question's Type picks which of the two views is visible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Premium.Dto.Surveys;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// The answers of one survey question: one is tapped for a single choice, several are checked
    /// and done for a multiple choice. The question, answered, goes back to the survey.
    /// </summary>
    public class SurveyAnswerPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// The opener's own object, changed in place; the instance passed back is the same one that
        /// came in.
        /// </summary>
        private SurveyQuestionModel _question;
        private List<SurveyAnswerModel> _answers = new List<SurveyAnswerModel>();
        private bool _multipleChoiseVisibility;
        private IAsyncCommand<SurveyAnswerModel> _selectAnswerCommand;
        private IAsyncCommand<SurveyAnswerModel> _checkedChangedCommand;
        private IAsyncCommand _doneSelectionCommand;

        public SurveyAnswerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public List<SurveyAnswerModel> Answers
        {
            get => _answers;
            set => SetProperty(ref _answers, value);
        }

        public bool MultipleChoiseVisibility
        {
            get => _multipleChoiseVisibility;
            set
            {
                SetProperty(ref _multipleChoiseVisibility, value);
                // SingleChoiseVisibility is computed from this property, so its change has to be
                // raised here or the single choice view would keep its old state.
                RaisePropertyChanged(nameof(SingleChoiseVisibility));
            }
        }

        public bool SingleChoiseVisibility => !MultipleChoiseVisibility;

        public IAsyncCommand<SurveyAnswerModel> SelectAnswerCommand => _selectAnswerCommand ??= new AsyncCommand<SurveyAnswerModel>(answer =>
        {
            _question.Answer = answer;
            return CloseWithQuestionAsync();
        });

        /// <summary>
        /// A multiple choice answer was checked or unchecked.
        /// </summary>
        public IAsyncCommand<SurveyAnswerModel> CheckedChangedCommand => _checkedChangedCommand ??= new AsyncCommand<SurveyAnswerModel>(_ => Task.CompletedTask);

        public IAsyncCommand DoneSelectionCommand => _doneSelectionCommand ??= new AsyncCommand(() =>
        {
            var checkedAnswers = Answers.Where(x => x.CheckedState).ToList();
            _question.MultipleAnswers = checkedAnswers;
            // Joins the checked titles in list order: with Red and Blue checked the title is "Red,
            // Blue"; with nothing checked the question gets an empty list and an empty title.
            _question.MultipleAnswersTitle = string.Join(", ", checkedAnswers.Select(x => x.Title));
            return CloseWithQuestionAsync();
        });

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _question = parameters.GetValue<SurveyQuestionModel>(NavigationParameterKeys.SurveyQuestion);
            // A missing question leaves an empty answer list and, since its Type then isn't
            // MulipleChoice, the single choice view.
            Answers = _question?.Answers ?? new List<SurveyAnswerModel>();
            MultipleChoiseVisibility = _question?.Type == QuestionType.MulipleChoice;
        }

        private Task CloseWithQuestionAsync() =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.SurveyQuestion, _question } });
    }
}
