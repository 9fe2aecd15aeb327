/*
 * Builds a survey fill request from a survey and the user's question models. A question with
 * multiple answers adds one answer entry per chosen option, and any other question adds a single
 * entry carrying its answer if one is set. Returns null when the survey is missing or there are no
 * questions.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.App.Models.Messages.Mappers
{
	public class SurveyMapper : ISurveyMapper
	{
		public SurveyInputDto? MapSurveyInputModel(SurveyDetailsDto? survey, IEnumerable<SurveyQuestionModel>? questions)
		{
			// Materialised once so the sequence is not enumerated a second time for the checks and
			// the loop.
			var questionsList = questions?.ToList();
			if (survey != null && questionsList != null && questionsList.Any())
			{
				var model = new SurveyInputDto
				{
					Model = new SurveyFillDto
					{
						Answers = new List<AnswerDto>(),
						Id = survey.Id,
						Type = survey.Type
					}
				};

				foreach(var question in questionsList)
				{
					// A non-null but empty MultipleAnswers list adds no entry for that question,
					// while the single-answer branch always adds one.
					if(question.MultipleAnswers != null)
					{
						foreach(var answer in  question.MultipleAnswers)
						{
							var answerDto = new AnswerDto
							{
								Id = question.Id,
								IsOptional = !question.IsRequired,
								OptionId = answer.Id,
								Text =	answer.Title,
								Type = question.Type
							};

							model.Model.Answers.Add(answerDto);
						}
					}
					else
					{
						var answerDto = new AnswerDto
						{
							Id = question.Id,
							IsOptional = !question.IsRequired
						};

						if (question.Answer != null)
						{
							answerDto.OptionId = question.Answer.Id;
							answerDto.Text = question.Answer.Title;
						}

						answerDto.Type = question.Type;

						model.Model.Answers.Add(answerDto);
					}
				}

				return model;
			}

			return null;
		}
	}
}
