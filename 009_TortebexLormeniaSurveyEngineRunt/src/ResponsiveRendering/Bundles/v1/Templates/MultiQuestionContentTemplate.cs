/*
 * Supplies a multi-answer question's selected answer codes and other-text values to the shared
 * base template, reading them straight from the model it keeps.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using System.Collections.Generic;
	
	internal class MultiQuestionContentTemplate : MultiQuestionContentTemplateBase
	{
		private readonly MultiViewModel _multiQuestion;

		protected override IEnumerable<string> SelectedAnswerCodes => _multiQuestion.Values;

		protected override IDictionary<string, string> OtherValues => _multiQuestion.OtherValues;

		/// <summary>
		/// The same model fills both base parameters, and a typed copy is stored for the two
		/// overrides to read.
		/// </summary>
		public MultiQuestionContentTemplate(MultiViewModel question) : base(question, question)
		{
			_multiQuestion = question;
		}
	}
}
