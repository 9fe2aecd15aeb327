/*
 * Bindable state for one survey question: its options, the chosen single answer or list of
 * multiple answers, and computed flags for placeholder and answer visibility. Those getters read
 * the backing fields directly, so setting Answer or MultipleAnswers raises change notifications
 * for the dependent flags. Freetext questions reuse their first option, with its title emptied, as
 * the editable answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.App.Models.Messages
{
	public class SurveyQuestionModel : BindableBase
	{
		private SurveyAnswerModel _answer;
		private bool _isPlaceholderVisible;
		private bool _isInvalid;

		private readonly string _selectPlaceholder;
		private readonly string _writePlaceholder;
		private bool _isAnswerVisible;
		private bool _isMultipleAnswerVisible;
		private string _multipleAnswersTitle;
		private List<SurveyAnswerModel> _multipleAnswers;

		/// <summary>
		/// Answers stays null and Type keeps its default value.
		/// </summary>
		public SurveyQuestionModel(string selectPlaceholder, string writePlaceholder)
		{
			_selectPlaceholder = selectPlaceholder;
			_writePlaceholder = writePlaceholder;
		}

		public SurveyQuestionModel(QuestionDto model, string selectPlaceholder, string writePlaceholder)
		{
			Id = model.Id;
			Type = model.Type;
			Question = model.Title;
			// Options must be non-null; each one becomes a lettered answer model.
			Answers = model.Options.Select(o => new SurveyAnswerModel(o)).ToList();
			IsRequired = !model.IsOptional;

			if (Type == QuestionType.Freetext)
			{
				// For freetext the first option holds the typed text, so its lettered title is
				// cleared and it becomes the answer; a question with no options gets no answer.
				var openOption = Answers.FirstOrDefault();
				if (openOption != null)
				{
					openOption.Title = string.Empty;
					Answer = openOption;
				}
			}

			_selectPlaceholder = selectPlaceholder;
			_writePlaceholder = writePlaceholder;
		}

		public Guid Id { get; set; }
		public QuestionType Type { get; set; }
		public string Question { get; set; }
		public bool IsRequired { get; set; }
		public bool HasAnswer
		{
			get
			{
				// Reading HasAnswer also tells listeners that IsPlaceholderVisible may have
				// changed.
				RaisePropertyChanged(nameof(IsPlaceholderVisible));
				// A whitespace-only title counts as no answer.
				return _answer != null && !string.IsNullOrWhiteSpace(_answer.Title);
			}
		}

		public bool HasOptions => Type != QuestionType.Freetext;

		public bool IsInvalid
		{
			get => _isInvalid;
			set => SetProperty(ref _isInvalid, value);
		}

		public bool IsAnwserVisible
		{
			// Computed: true only for option questions whose answer has a non-blank title; the
			// setter only stores a value and raises a notification.
			get => HasOptions && _answer != null && !string.IsNullOrWhiteSpace(_answer.Title);
			set => SetProperty(ref _isAnswerVisible, value);
		}

		public string AnswerPlaceholder =>
			Type == QuestionType.Freetext
				? _writePlaceholder
				: _selectPlaceholder;

		public bool IsPlaceholderVisible
		{
			get
			{
				var visible = true;

				// Multiple-choice questions show the placeholder until at least one answer is
				// chosen. Other option questions show it when there is no answer or its title is
				// blank, and freetext questions never show it.
				if (Type == QuestionType.MulipleChoice)
				{
					if (_multipleAnswers != null && _multipleAnswers.Count > 0)
						visible = false;
				}
				else
				{
					visible = HasOptions && (_answer == null ||
					                         (_answer != null && string.IsNullOrWhiteSpace(_answer.Title)));
				}

				return visible;
			}

			set
			{
				SetProperty(ref _isPlaceholderVisible, value);
			}
		}

		public List<SurveyAnswerModel> Answers { get; set; }

		public SurveyAnswerModel Answer
		{
			get => _answer;
			set
			{
				// The notifications come after the field update, so bindings re-read the computed
				// getters with the new answer already stored.
				SetProperty(ref _answer, value);
				RaisePropertyChanged(nameof(IsAnwserVisible));
				RaisePropertyChanged(nameof(IsPlaceholderVisible));
				RaisePropertyChanged(nameof(HasAnswer));
			}
		}

		public bool IsMultipleAnswerVisible
		{
			get => _isMultipleAnswerVisible;
			set
			{
				SetProperty(ref _isMultipleAnswerVisible, value);
				RaisePropertyChanged(nameof(IsMultipleAnswerVisible));
			}
		}

		public List<SurveyAnswerModel> MultipleAnswers
		{
			get => _multipleAnswers;
			set
			{
				// Switches the display from the single answer to the multiple-answer list and
				// refreshes the placeholder.
				SetProperty(ref _multipleAnswers, value);
				IsAnwserVisible = false;
				IsMultipleAnswerVisible = true;
				RaisePropertyChanged(nameof(IsPlaceholderVisible));
			}
		}

		public string MultipleAnswersTitle
		{
			get => _multipleAnswersTitle;
			set => SetProperty(ref _multipleAnswersTitle, value);
		}
	}
}
