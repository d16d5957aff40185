/*
 * Builds the grid view model used by the newer grid renderer. It copies the grid's display
 * options, such as ranking, carousel, dropdown, slider, card sort and header repetition, from the
 * question model onto the view model. It also fills in localized prompt texts.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class GridViewModelBuilderV2 : GridViewModelBuilderBase<GridViewModel>
	{
		public GridViewModelBuilderV2(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		public GridViewModelBuilderV2(GridQuestionModel question, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<GridQuestionModel> answersAndGroupsBuilder, ScaleViewModelBuilder scaleBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder, scaleBuilder)
		{
		}

		protected override void BuildContent()
		{
			// The base call fills answers, scales and values first, and the later steps depend on
			// them.
			base.BuildContent();
			ViewModel.Ranking = Model.Ranking;
			ViewModel.Carousel = Model.Carousel;
			ViewModel.Accordion = Model.Accordion;
			ViewModel.Dropdown = Model.Dropdown;
			// If UseTitleTnDropdown is set, the question title in the page language is used, or
			// null when the title is null. Otherwise the WI_SELECT_PROMPT resource text is used.
			ViewModel.DropdownTitle = Model.UseTitleTnDropdown ? Model.Title?[PageContext.LanguageId] : ResourceReader.GetResource("WI_SELECT_PROMPT")[PageContext.LanguageId];
			ViewModel.MapMultiColumns(Model);
			ViewModel.AnswerButtons = Model.AnswerButtons;
			ViewModel.Slider = Model.Slider;
			ViewModel.CardSort = Model.CardSort;
			ViewModel.CardSortLayout = Model.CardSortLayout;
			ViewModel.SliderIsVertical = Model.SliderIsVertical;
			ViewModel.SliderNoResponseText = ResourceReader.GetResource("WI_NO_RESPONSE")[PageContext.LanguageId];
			ViewModel.AnswersHaveRightText = Model.AnswersHaveRightText;
			ViewModel.BottomHeaders = Model.BottomHeaders;
			ViewModel.RepeatHeaders = Model.RepeatHeaders;
			// The model's HeaderFrequency is mapped onto a view-model property with a different
			// name.
			ViewModel.RepeatHeadersFrequency = Model.HeaderFrequency;

			if (ViewModel.Slider)
			{
				// The label panel is built from Scales, which the base BuildContent has already
				// filled.
				ViewModel.BuildLabelPanel(ViewModel.Scales);
			}
		}
	}
}
