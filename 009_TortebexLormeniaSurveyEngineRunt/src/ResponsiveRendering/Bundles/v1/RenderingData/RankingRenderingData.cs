/*
 * Builds the ranking view model and then selects one of five templates from its CaptureOrder,
 * AnswerButtons, RankByDrag and RankByNumber flags. Each branch sets the template and CSS class
 * together and returns, so the first matching check decides both. Several branches reuse class
 * names from the multi and numeric list renderers.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
	class RankingRenderingData : IRenderingData
	{
		private readonly RankingViewModel _viewModel;
		private readonly IHtmlTemplate _template;
		private readonly string _cssClass;
		public RankingRenderingData(RankingQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new RankingViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

			// The combined check must come before CaptureOrder alone; otherwise a view model with
			// both flags set would match the next branch and never reach the answer-buttons
			// template.
			if (_viewModel.CaptureOrder && _viewModel.AnswerButtons)
			{
				_template = new AnswerButtonsCaptureOrderMultiQuestionContentTemplate(_viewModel);
				_cssClass = "cf-question--answer-buttons-multi";
				return;
			}

			// Capture order without answer buttons uses the plain multi class, just as the multi
			// renderer does.
			if (_viewModel.CaptureOrder)
			{
				_template = new CaptureOrderMultiQuestionContentTemplate(_viewModel);
				_cssClass = "cf-question--multi";
				return;
			}

			// Checked before RankByNumber, so when both flags are set the drag-and-drop template
			// wins.
			if (_viewModel.RankByDrag)
			{
				_template = new DragNDropRankingQuestionContentTemplate(_viewModel);
				_cssClass = "cf-question--dnd-ranking";
				return;
			}
			if (_viewModel.RankByNumber)
			{
				_template = new RankByNumberContentTemplate(_viewModel);
				// Rank by number shares the numeric list CSS class.
				_cssClass = "cf-question--numeric-list";
				return;
			}

			// Reached only when CaptureOrder, RankByDrag and RankByNumber are all false.
			_template = new RankingQuestionContentTemplate(_viewModel);
			_cssClass = "cf-question--ranking";
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
		public string CssClass => _cssClass;
	}
}
