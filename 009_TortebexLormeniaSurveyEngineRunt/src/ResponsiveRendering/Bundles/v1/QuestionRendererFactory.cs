/*
 * Chooses and builds the rendering data for a question model by its node type, then wraps that
 * data in a QuestionRenderer together with the question's layout from the question context. Create
 * dispatches on NodeType. Single, multi and grid questions go through helper methods that choose
 * between variants by flags on the model, and every other listed type maps directly onto one
 * rendering-data class. Only the single path receives the hierarchy service, and only the single
 * and multi paths receive the searchable answer list provider.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1
{
	public static class QuestionRendererFactory
	{
		public static IQuestionRenderer Create(
			QuestionModelBase model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IHierarchyApiService hierarchyApiService,
			ISearchableAnswerListProvider searchableAnswerListProvider
			)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// Every case assigns this variable or the default throws, so it is definitely assigned
			// when it is read below.
			IRenderingData renderingData;

			// Each case casts the model to the concrete type that matches its node type. A model
			// whose runtime type does not match its NodeType therefore throws InvalidCastException
			// at the cast and never reaches the renderer.
			switch (model.NodeType)
			{
				case QuestionnaireNodeType.SingleQuestion:
					renderingData = CreateSingleRenderingData(model, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService, searchableAnswerListProvider);
					break;
				case QuestionnaireNodeType.MultiQuestion:
					renderingData = CreateMultiRenderingData(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider);
					break;
				case QuestionnaireNodeType.GridQuestion:
					renderingData = CreateGridRenderingData(model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.OpenQuestion:
					renderingData = new OpenRenderingData((OpenQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.NumericQuestion:
					renderingData = new NumericRenderingData((NumericQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.DateQuestion:
					renderingData = new DateRenderingData((DateQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.EmailQuestion:
					renderingData = new EmailRenderingData((EmailQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.InformationQuestion:
					renderingData = new InfoQuestionRenderingData((InfoQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.RankingQuestion:
					renderingData = new RankingRenderingData((RankingQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.OpenTextList:
					renderingData = new OpenTextListRenderingData((OpenTextListQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.NumericList:
					renderingData = new NumericListRenderingData((NumericListQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.Geolocation:
					renderingData = new GeolocationRenderingData((GeolocationQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.Grid3D:
					renderingData = new Grid3DRenderingData((Grid3DQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.ImageUploadQuestion:
					renderingData = new ImageUploadRenderingData((ImageUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.VideoUploadQuestion:
					renderingData = new VideoUploadRenderingData((VideoUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.AudioUploadQuestion:
					renderingData = new AudioUploadRenderingData((AudioUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.LoginQuestion:
					renderingData = new LoginRenderingData((LoginQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				case QuestionnaireNodeType.CodeCaptureQuestion:
					renderingData = new CodeCaptureRenderingData((CodeCaptureQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
					break;
				// Any node type without a case ends here, and no renderer is created for it.
				default:
					throw new ArgumentOutOfRangeException("NodeType", $"Node type '{model.NodeType}' is not supported");
			}

			// All node types share this one renderer class, and the layout comes from
			// questionContext. The variant chosen above changes only the view model, template and
			// CSS class that the renderer receives.
			return new QuestionRenderer(questionContext.QuestionLayout, renderingData);
		}

		/// <summary>
		/// Checks run in priority order and the first match wins: searchable list, then any of the
		/// three rating flags, then hierarchy lookup, else plain single. For example, a question
		/// with SearchableAnswerList and StarRating both true gets SearchableSingleRenderingData,
		/// and its rating flags are never examined.
		/// </summary>
		private static IRenderingData CreateSingleRenderingData(
			QuestionModelBase model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			IHierarchyApiService hierarchyApiService,
			ISearchableAnswerListProvider searchableAnswerListProvider)
		{
			var singleQuestion = (SingleQuestionModel)model;
			if (singleQuestion.SearchableAnswerList)
			{
				return new SearchableSingleRenderingData(singleQuestion, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider);
			}
			if (singleQuestion.HorizontalRatingScale || singleQuestion.StarRating || singleQuestion.GridBars)
			{
				return new SingleRatingRenderingData(singleQuestion, pageContext, questionContext, responseReader, resourceReader);
			}
			// Both conditions are needed, so a hierarchy lookup type with a LookupTableId of 0 or
			// less falls through to plain SingleRenderingData.
			if (singleQuestion.LookupTableId > 0 && singleQuestion.LookupType == LormeniaConstants.ExternalLookupType.Hierarchy)
			{
				return new HierarchyRenderingData(singleQuestion, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService);
			}

			return new SingleRenderingData(singleQuestion, pageContext, questionContext, responseReader, resourceReader);
		}

		/// <summary>
		/// Only the searchable flag decides between the two multi-question variants.
		/// </summary>
		private static IRenderingData CreateMultiRenderingData(
			QuestionModelBase model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			ISearchableAnswerListProvider searchableAnswerListProvider)
		{
			var multiQuestion = (MultiQuestionModel)model;
			if (multiQuestion.SearchableAnswerList)
			{
				return new SearchableMultiRenderingData(multiQuestion, pageContext, questionContext, responseReader,
					resourceReader, searchableAnswerListProvider);
			}

			return new MultiRenderingData(multiQuestion, pageContext, questionContext, responseReader, resourceReader);
		}

		/// <summary>
		/// Grid questions take the rating variant when any of HorizontalRatingScale, StarRating or
		/// GridBars is true. This matches the rating check for single questions, but there is no
		/// searchable or hierarchy variant here.
		/// </summary>
		private static IRenderingData CreateGridRenderingData(
			QuestionModelBase model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader)
		{
			var grid = (GridQuestionModel)model;
			if (grid.HorizontalRatingScale || grid.StarRating || grid.GridBars)
			{
				return new GridRatingRenderingData(grid, pageContext, questionContext, responseReader, resourceReader);
			}
			return new GridRenderingData(grid, pageContext, questionContext, responseReader, resourceReader);
		}
	}
}
