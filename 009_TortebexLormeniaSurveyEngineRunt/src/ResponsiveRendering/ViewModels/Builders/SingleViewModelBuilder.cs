/*
 * Builds view models for single-choice questions. The generic base picks how answers and groups
 * are built, reads the selected code and any "other" texts from the response, and sets required
 * and other validation. The concrete builder adds slider, dropdown, button and column display
 * settings on top.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class SingleViewModelBuilder : SingleViewModelBuilderBase<SingleViewModel>
	{
		public SingleViewModelBuilder(
			SingleQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader) :
			base(model, pageContext, questionContext, responseReader, resourceReader)
		{
		}

		public SingleViewModelBuilder(
			SingleQuestionModel question,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<SingleQuestionModel> answersAndGroupsBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
		{
		}

		protected override void BuildContent()
		{
			// base.BuildContent runs BuildValues before the display settings below are copied.
			base.BuildContent();
			ViewModel.AnswerButtons = Model.AnswerButtons;
			ViewModel.Slider = Model.Slider;
			ViewModel.SliderIsVertical = Model.SliderIsVertical;
			ViewModel.SliderNoResponseText = ResourceReader.GetResource("WI_NO_RESPONSE").get(PageContext.LanguageId);
			ViewModel.Dropdown = Model.Dropdown;
			// When UseTitleTnDropdown is set, the dropdown title is the question title in the page
			// language, or null if the model has no title; otherwise it is the select-prompt
			// resource.
			ViewModel.DropdownTitle = Model.UseTitleTnDropdown
				? Model.Title?.get(PageContext.LanguageId)
				: ResourceReader.GetResource("WI_SELECT_PROMPT").get(PageContext.LanguageId);
			ViewModel.MapMultiColumns(Model);
		}
	}

	public abstract class SingleViewModelBuilderBase<T> : QuestionWithAnswersViewModelBuilder<T, SingleQuestionModel> where T : SingleViewModelBase, new()
	{
		protected SingleViewModelBuilderBase(
			SingleQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader) : base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			// A positive LookupTableId selects the table lookup builder, while zero or a negative
			// id uses the general builder with display-code and masking settings. The six-argument
			// constructor skips this choice and passes its given builder to the base instead.
			if (model.LookupTableId > 0)
			{
				AnswersAndGroupsBuilder = new TableLookupAnswersAndGroupsBuilder(responseReader, pageContext);
			}
			else
			{
				AnswersAndGroupsBuilder = new AnswersAndGroupsBuilder<SingleQuestionModel>(pageContext.LanguageId, responseReader, pageContext.DisplayAnswerCodes, questionContext.MaskingHelper);
			}
		}

		protected SingleViewModelBuilderBase(
			SingleQuestionModel question,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<SingleQuestionModel> answersAndGroupsBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
		{
		}

		protected override void BuildContent()
		{
			base.BuildContent();

			BuildValues();
		}

		protected override void BuildValidation()
		{
			ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
				.ValidateOther(ViewModel)
				.Build();
		}

		private void BuildValues()
		{
			var value = !string.IsNullOrWhiteSpace(Model.FieldName) ? ResponseReader.GetDisplayValue(Model.FieldName) : null;
			// Value is kept only when it matches an answer code: with codes "1" to "5", a stored
			// "3" gives "3", but a stored "9" or a blank field name gives null.
			ViewModel.Value = ViewModel.Answers.FirstOrDefault(answer => answer.Code == value)?.Code;
			// Only "other" answers with a non-empty stored other text are kept, keyed by code; a
			// repeated code would make ToDictionary throw.
			ViewModel.OtherValues = ViewModel.Answers
				.Where(answer => answer.IsOther)
				.Select(answer => new KeyValuePair<string, string>(answer.Code, ResponseReader.GetDisplayValue(answer.OtherFieldName)))
				.Where(pair => !string.IsNullOrEmpty(pair.Value))
				.ToDictionary(pair => pair.Key, pair => pair.Value);

			ViewModel.DefaultValue = Model.DefaultValue;
			ViewModel.RefusedValue = Model.RefusedValue;
		}
	}
}
