/*
 * Builds the rendering data for one question, chosen by the question's node type, and wraps it in
 * a QuestionRenderer together with the same question context. Create switches on NodeType and
 * casts the model to the matching concrete model class. Single, Multi and Grid questions go
 * through helpers that read flags on the model to pick a more specific rendering data class. Every
 * other supported type maps straight onto one rendering data class and receives only the five
 * common arguments. Only Single questions get the hierarchy service, and only Single and Multi get
 * the searchable answer list provider.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData;

using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2
{
    public static class QuestionRendererFactory
    {
        /// <summary>
        /// Only the model is checked for null; the other arguments are passed through as they are.
        /// A model whose runtime class does not match its NodeType fails at the explicit cast with
        /// an InvalidCastException, and an unlisted node type throws ArgumentOutOfRangeException.
        /// </summary>
        public static IQuestionRenderer Create(
            QuestionModelBase model,
            PageContext pageContext,
            QuestionContext questionContext,
            IResponseReader responseReader,
            IResourceMessageReader resourceReader,
            IHierarchyApiService hierarchyApiService,
            ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // The check has to come before the switch, because reading model.NodeType on a null
            // model would otherwise throw a NullReferenceException with no parameter name.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // The variable is left unassigned because every branch of the switch either assigns it
            // or throws, so it is definitely assigned by the time the renderer is built.
            ResponsiveRendering.RenderingData.IRenderingData data;

            switch (model.NodeType)
            {
                case QuestionnaireNodeType.Single:
                    data = CreateSingleRenderingData(model, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService, searchableAnswerListProvider);
                    break;
                case QuestionnaireNodeType.Multi:
                    data = CreateMultiRenderingData(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider);
                    break;
                case QuestionnaireNodeType.Grid:
                    data = CreateGridRenderingData(model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Open:
                    // From here on, each case casts without checking the type first, so the
                    // concrete model class is trusted to agree with NodeType.
                    data = new OpenRenderingData((OpenQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Numeric:
                    data = new NumericRenderingData((NumericQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Date:
                    data = new DateRenderingData((DateQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Email:
                    data = new EmailRenderingData((EmailQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Info:
                    data = new InfoQuestionRenderingData((InfoQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Ranking:
                    data = new RankingRenderingData((RankingQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.OpenTextList:
                    data = new OpenTextListRenderingData((OpenTextListQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.NumericList:
                    data = new NumericListRenderingData((NumericListQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Geolocation:
                    data = new GeolocationRenderingData((GeolocationQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Grid3D:
                    data = new Grid3DRenderingData((Grid3DQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.ImageUpload:
                    data = new ImageUploadRenderingData((ImageUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.VideoUpload:
                    data = new VideoUploadRenderingData((VideoUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.AudioUpload:
                    data = new AudioUploadRenderingData((AudioUploadQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.Login:
                    data = new LoginRenderingData((LoginQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                case QuestionnaireNodeType.CodeCapture:
                    data = new CodeCaptureRenderingData((CodeCaptureQuestionModel)model, pageContext, questionContext, responseReader, resourceReader);
                    break;
                default:
                    // nameof(model.NodeType) gives just "NodeType" as the parameter name, and the
                    // message includes the unsupported enum value.
                    throw new ArgumentOutOfRangeException(nameof(model.NodeType), $"Node type '{model.NodeType}' is not supported");
            }

            // The question context goes into both the data and the renderer, so both see the same
            // instance.
            return new QuestionRenderer(questionContext, data);
        }

        private static ResponsiveRendering.RenderingData.IRenderingData CreateSingleRenderingData(
            QuestionModelBase model,
            PageContext pageContext,
            QuestionContext questionContext,
            IResponseReader responseReader,
            IResourceMessageReader resourceReader,
            IHierarchyApiService hierarchyApiService,
            ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // The checks below run in a fixed order and the first match wins. For example, a model
            // with both SearchableAnswerList and StarRating set gets
            // SearchableSingleRenderingData. One with StarRating and a table lookup gets
            // SingleRatingRenderingData.
            var singleQuestionModel = (SingleQuestionModel)model;

            if (singleQuestionModel.SearchableAnswerList)
                return new SearchableSingleRenderingData(singleQuestionModel, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider);

            // Any one of the three display flags is enough to choose the rating layout.
            if (singleQuestionModel.HorizontalRatingScale || singleQuestionModel.StarRating || singleQuestionModel.GridBars)
                return new SingleRatingRenderingData(singleQuestionModel, pageContext, questionContext, responseReader, resourceReader);

            // Both conditions must hold. A LookupTableId of zero or less, or any other lookup
            // type, falls through to plain SingleRenderingData. This is the only branch that uses
            // the hierarchy service.
            if (singleQuestionModel.LookupTableId > 0 && singleQuestionModel.LookupType == LormeniaConstants.ExternalLookupType.TableLookup)
                return new HierarchyRenderingData(singleQuestionModel, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService);

            return new SingleRenderingData(singleQuestionModel, pageContext, questionContext, responseReader, resourceReader);
        }

        private static ResponsiveRendering.RenderingData.IRenderingData CreateMultiRenderingData(
            QuestionModelBase model,
            PageContext pageContext,
            QuestionContext questionContext,
            IResponseReader responseReader,
            IResourceMessageReader resourceReader,
            ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // This cast throws if a Multi node carries a model of another class.
            var multiQuestionModel = (MultiQuestionModel)model;

            // Multi questions have only the searchable variant; rating flags are never consulted
            // here.
            if (multiQuestionModel.SearchableAnswerList)
                return new SearchableMultiRenderingData(multiQuestionModel, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider);

            return new MultiRenderingData(multiQuestionModel, pageContext, questionContext, responseReader, resourceReader);
        }

        private static ResponsiveRendering.RenderingData.IRenderingData CreateGridRenderingData(
            QuestionModelBase model,
            PageContext pageContext,
            QuestionContext questionContext,
            IResponseReader responseReader,
            IResourceMessageReader resourceReader)
        {
            var gridQuestionModel = (GridQuestionModel)model;

            // This uses the same three flags as the single rating check, so a grid with StarRating
            // set gets GridRatingRenderingData. Otherwise it gets the plain grid data. Neither
            // grid variant receives the hierarchy service or the searchable list provider.
            if (gridQuestionModel.HorizontalRatingScale || gridQuestionModel.StarRating || gridQuestionModel.GridBars)
                return new GridRatingRenderingData(gridQuestionModel, pageContext, questionContext, responseReader, resourceReader);

            return new GridRenderingData(gridQuestionModel, pageContext, questionContext, responseReader, resourceReader);
        }
    }
}
