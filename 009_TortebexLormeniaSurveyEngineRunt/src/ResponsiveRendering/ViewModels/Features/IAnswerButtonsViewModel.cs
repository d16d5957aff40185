/*
 * Flag telling a view model to render answers as buttons.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IAnswerButtonsViewModel
	{
		bool AnswerButtons { get; set; }
	}
}
