using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	/// <summary>
	/// Generalizes questions that have string-representable value.
	/// </summary>
	public interface IQuestionWithValue
	{
		/// <summary>
		/// String value of the question. Empty string value or null means that it is not answered. 
		/// For singles provides the value of the question.
		/// For multi provides comma-separated list either of the codes of selected answers,
		/// or of the values of the selected answers, which are charter fields.
		/// Can be set.
		/// </summary>
		string Value { get; set; }
	}
}
