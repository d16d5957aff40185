/*
 * Contracts for the responsive rendering pipeline. A version renders whole pages and single
 * questions, delegating to page and question renderers. A masking helper returns answer, scale and
 * question collections in their display order.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public interface IResponsiveVersion
	{
		/// <summary>
		/// Turns a page view model and page master into page markup, like IPageRenderer.Render.
		/// </summary>
		string RenderPage(PageViewModel viewModel, PageMaster pageMaster);
		/// <summary>
		/// Renders one question model with the page and question context and the readers and
		/// services the question's templates may need.
		/// </summary>
		RenderedQuestion RenderQuestion(
			QuestionModelBase model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IHierarchyApiService hierarchyApiService,
			ISearchableAnswerListProvider searchableAnswerListProvider);
		/// <summary>
		/// Builds a placeholder for a dynamic question instead of its full rendering.
		/// </summary>
		RenderedQuestion RenderDynamicQuestionPlaceholder(QuestionModelBase model);
	}

	public interface IPageRenderer
	{
		string Render(PageViewModel viewModel, PageMaster pageMaster);
	}

	public interface IQuestionRenderer
	{
		RenderedQuestion Render();
	}

	public interface IMaskingHelper
	{
		/// <summary>
		/// Each method returns a read-only collection in display order for one kind of model.
		/// </summary>
		IReadOnlyCollection<AnswerModel> ApplyAnswerOrder(QuestionWithAnswersModel model);

		IReadOnlyCollection<ScaleModel> ApplyScaleOrder(GridQuestionModel model);

		IReadOnlyCollection<QuestionWithAnswersModel> ApplyQuestionOrder(Grid3DQuestionModel model);
	}
}
