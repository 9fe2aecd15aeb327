/*
 * One survey option, shown with a letter prefix derived from its order; for example order 2 gives
 * "C) " before the title.
 */
using System;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.App.Models.Messages
{
	public class SurveyAnswerModel
	{
		public Guid Id { get; set; }
		public string Title { get; set; }

		public bool CheckedState { get; set; }

		public SurveyAnswerModel(OptionDto model)
		{
			Id = model.Id;
			Title = $"{IntToLetters(model.Order)}) {model.Title}";
		}

		/// <summary>
		///   Converts number to letter. 0 => A. 1 => B. 25 => Z, 26 => AA, 27 => AB.
		/// </summary>
		private string IntToLetters(int order)
		{
			string result = string.Empty;
			do
			{
				result = ((char) ('A' + order % 26)) + result;
				order /= 26;
				// Decrementing after the division gives bijective base 26. For 27, the first pass
				// writes B and order becomes 0, then A is written, giving AB.
				order--;
			}
			while (order >= 0);
			return result;
		}
	}
}
