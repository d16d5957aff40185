/*
 * Builds the view model for grid questions, where each answer row is rated against a shared set of
 * scale columns. The answer rows, the scale columns and the stored responses are combined into one
 * view model. BuildContent runs the base content step first, then fills scales and scale groups
 * through ScaleBuilder, and then derives the per-row selected values and "other" texts from the
 * responses. BuildValidation adds a required rule and an other-text rule.
 */
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class GridViewModelBuilderBase<T> : QuestionWithAnswersViewModelBuilder<T, GridQuestionModel>
		where T : QuestionWithAnswersViewModel, IGridViewModel, new()
	{
		protected ScaleViewModelBuilder ScaleBuilder { get; set; }

		public GridViewModelBuilderBase(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
			: base(model, pageContext, questionContext, responseReader, resourceReader, new AnswersAndGroupsBuilder<GridQuestionModel>(pageContext.LanguageId, responseReader, false, questionContext.MaskingHelper))
		{
			// The default answers builder gets a literal false where the scale builder gets
			// pageContext.DisplayAnswerCodes.
			ScaleBuilder = new ScaleViewModelBuilder(pageContext.LanguageId, pageContext.DisplayAnswerCodes, questionContext.MaskingHelper);
		}

		public GridViewModelBuilderBase(GridQuestionModel question, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,
			IAnswersAndGroupsBuilder<GridQuestionModel> answersAndGroupsBuilder, ScaleViewModelBuilder scaleBuilder)
			: base(question, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
		{
			// This overload takes both builders from the caller and uses them as given.
			ScaleBuilder = scaleBuilder;
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			BuildScales();
			// BuildValues must follow BuildScales, because it filters against ViewModel.Scales.
			BuildValues();
		}

		protected void BuildScales()
		{
			var scalesAndGroups = ScaleBuilder.BuildScalesAndGroups(Model);
			ViewModel.Scales = scalesAndGroups.Scales;
			ViewModel.ScaleGroups = scalesAndGroups.Groups;
		}

		protected void BuildValues()
		{
			// A row is kept only when its stored display value equals some scale's code. For
			// example, if row "r1" stores "3" and the scale codes are "1" to "5", then
			// Values["r1"] = "3". A stored "" or "9" drops the row. ToDictionary throws if two
			// answers share a code.
			ViewModel.Values = ViewModel.Answers
				.Where(answer => ViewModel.Scales.FirstOrDefault(scale => scale.Code == ResponseReader.GetDisplayValue(answer.FieldName)) != null)
				.ToDictionary(answer => answer.Code, answer => ResponseReader.GetDisplayValue(answer.FieldName));

			// A row with a null Other, or with blank or whitespace-only other text, is skipped.
			ViewModel.OtherValues = ViewModel.Answers
				.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
				.ToDictionary(answer => answer.Code, answer => answer.Other.Value);
		}

		protected override void BuildValidation()
		{
			ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
				.ValidateOther(ViewModel)
				.Build();
		}
	}
}
