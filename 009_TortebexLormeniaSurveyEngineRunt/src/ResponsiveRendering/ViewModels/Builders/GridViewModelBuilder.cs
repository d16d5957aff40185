using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	/// <summary>
	/// Grid builder of the v1 bundle: the layout flags its templates choose from, without the card
	/// sort, ranking and header repetition settings that the v2 builder adds.
	/// </summary>
	public class GridViewModelBuilder : GridViewModelBuilderBase<GridViewModel>
	{
		public GridViewModelBuilder(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.Carousel = Model.Carousel;
			ViewModel.Accordion = Model.Accordion;
			ViewModel.Dropdown = Model.Dropdown;
			ViewModel.DropdownTitle = Model.UseTitleTnDropdown ? Model.Title?.get(PageContext.LanguageId) : ResourceReader.GetResource("WI_SELECT_PROMPT").get(PageContext.LanguageId);
			ViewModel.MapMultiColumns(Model);
			ViewModel.AnswerButtons = Model.AnswerButtons;
			ViewModel.Slider = Model.Slider;
			ViewModel.SliderIsVertical = Model.SliderIsVertical;
			ViewModel.AnswersHaveRightText = Model.AnswersHaveRightText;

			if (ViewModel.Slider)
			{
				ViewModel.BuildLabelPanel(ViewModel.Scales);
			}
		}
	}
}
