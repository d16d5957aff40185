/*
 * Holds a question's answers and the groups those answers fall into.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IAnswerListViewModel
	{
		IEnumerable<AnswerViewModel> Answers { get; set; }
		IEnumerable<AnswerGroupViewModel> AnswerGroups { get; set; }
	}
}
