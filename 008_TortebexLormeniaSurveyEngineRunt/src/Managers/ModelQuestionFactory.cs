/*
 * Turns survey visual elements and their declarators into rendering-model question objects. Each
 * Create method picks a concrete question class, mostly through the generic CreateQuestion<T>,
 * which sets only the id and type. It then hands the object to a ModelRendererMetaDataProvider,
 * built once from the same kernel, to fill titles, metadata and slider, grid or dropdown
 * properties. The two dispatchers, CreateQuestion(veq, decl) and CreateOpenInputQuestion, choose
 * the class from the layout's questionType string and throw SurveyEngineException for values they
 * do not list. The kernel also supplies the respondent language, resource texts, page error
 * messages and runtime display values.
 */
using System.Collections.Generic;
using System.Globalization;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using static Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine.LogicalConstraint;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Framework.Collections;
using DynamicQuestionPlaceholder = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.DynamicQuestionPlaceholder;
using HierarchyQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.HierarchyQuestion;
using InfoQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.InfoQuestion;
using NumericQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.NumericQuestion;
using OpenQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.OpenQuestion;
using PasswordQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.PasswordQuestion;
using ModelQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question;
using Question = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
using QuestionType = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.QuestionType;
using SearchableMultiQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.SearchableMultiQuestion;
using SingleQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.SingleQuestion;
using VideoCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.VideoCaptureQuestion;
using Telephone = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Telephone;
using ChartForm = Tortebex.Lormenia.Authoring.Schema.ChartForm;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Stateless apart from its constructor fields, so one instance can build every question on a
    /// page in any order.
    /// </summary>
    public class ModelQuestionFactory
    {
        private readonly Kernel _kernel;
        private readonly IDictionary<string, Set<string>> _dynamicQuestionTriggers;
        /// <summary>
        /// Built from the same kernel as _kernel, so every fill step sees the same runtime and
        /// language state as this factory.
        /// </summary>
        private readonly ModelRendererMetaDataProvider _metaDataProvider;

        public ModelQuestionFactory(Kernel kernel, IDictionary<string, Set<string>> dynamicQuestionTriggers)
        {
            _kernel = kernel;
            _dynamicQuestionTriggers = dynamicQuestionTriggers;
            _metaDataProvider = new ModelRendererMetaDataProvider(kernel);
        }

        /// <summary>
        /// Read from the kernel on every access rather than cached, so a language change made
        /// through the kernel is picked up by later pages.
        /// </summary>
        private int RespondentLanguageId { get { return _kernel.RespondentLanguageId; } }
        public ModelRendererMetaDataProvider MetaDataProvider { get { return _metaDataProvider; } }

        public IPlaceholder CreatePlaceHolder()
        {
            return new Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.TemplatePlaceholder();
        }

        public ISubstitutionElement CreateSubstitutionElement()
        {
            return new Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.TemplateElement();
        }

        public InfoQuestion CreateInfoQuestion(VisualElement visualElement)
        {
            // An info element has no declarator, so only the base properties are filled, not the
            // question metadata.
            var infoQuestion = CreateQuestion<InfoQuestion>(visualElement.Id, QuestionType.Info);
            MetaDataProvider.FillBaseProperties(infoQuestion, visualElement);
            return infoQuestion;
        }

        public Chart CreateChart(Info i)
        {
            var chart = CreateQuestion<Chart>(i.Id, QuestionType.Chart);
            MetaDataProvider.FillBaseProperties(chart, i);
            // Assigned after FillBaseProperties, so the chart ends up with empty instructions
            // whatever the base fill produced.
            chart.Instructions = string.Empty;
            // Plain enum cast from the info element's chart type into the authoring schema's
            // ChartForm, so the mapping follows the numeric values.
            chart.Format = (ChartForm) i.ChartType;
            chart.ChartForQuestion = i.ChartFor;
            // The localized total label comes from the kernel's resources and goes through the
            // same XSS stripping and HTML encoding as other titles.
            chart.TotalLabel = MetaDataProvider.GetXssStrippedAndHtmlEncodedText(_kernel.GetResource("WI_CHART_TOTAL"));
            return chart;
        }

        public SingleQuestion CreateSingleQuestion(Question veq, Declarator decl, string questionId)
        {
            // The as-cast gives null for any non-list layout, which makes the slider flag below
            // false; the rating-scale fill receives that null as is.
            var inputLayout = veq.InputLayout as ListLayout;
            var question = CreateQuestion<SingleQuestion>(questionId, QuestionType.Single);
            MetaDataProvider.FillQuestionMetaData(question, veq, decl);
            MetaDataProvider.FillSliderProperties(question, inputLayout != null && inputLayout.singleSlider);
            MetaDataProvider.FillHorizontalRatingScaleProperties(question, inputLayout);

            return question;
        }

        public SearchableMultiQuestion CreateSearchableMultiQuestion(Question veq, SearchableMulti sm)
        {
            // The declarator comes from the searchable-multi element, while the id and metadata
            // come from the visual question.
            var question = CreateQuestion<SearchableMultiQuestion>(veq.Id, QuestionType.SearchAble);
            MetaDataProvider.FillQuestionMetaData(question, veq, sm.Declarator);
            return question;
        }

        public HierarchyQuestion CreateHierarchyQuestion(Question veq, Common.DataCarriers.VisualElements.HierarchyQuestion h)
        {
            var hierarchyQuestion = CreateQuestion<HierarchyQuestion>(veq.Id, QuestionType.Hierarchy);
            MetaDataProvider.FillQuestionMetaData(hierarchyQuestion, veq, h.Declarator);
            // Value is the runtime context's current display value for the declarator, and
            // HierarchyId is the hierarchy element's own id, not the question id.
            hierarchyQuestion.Value = _kernel.RuntimeContext.GetDispValue(h.Declarator);
            hierarchyQuestion.HierarchyId = h.Id;
            return hierarchyQuestion;
        }

        public Page CreatePage()
        {
            var page = new Page();
            MetaDataProvider.FillPageProperties(page);
            // Errors are looked up in the respondent's language and converted by the provider's
            // static CreateErrors before they are attached to the page.
            Common.ErrorMessage[] pageErrors = _kernel.ErrorManager.ErrorMessageDictionary.GetErrorMessages(RespondentLanguageId);
            page.Errors = ModelRendererMetaDataProvider.CreateErrors(pageErrors);
            return page;
        }

        public ModelQuestion CreateCheckInputQuestion(Question veq, CheckInput ci)
        {
            // Check inputs have no class of their own; the layout's questionType decides the class
            // through the shared dispatcher.
            return CreateQuestion(veq, ci.Decl);
        }

        internal ModelQuestion CreateQuestion(Question veq, Declarator decl)
        {
            // Invariant lowercasing lets "Grid3D", "GRID3D" and "grid3d" all hit the same case,
            // whatever the current culture.
            var qType = veq.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture);

            switch (qType)
            {
                case "multi":
                    return CreateMultiQuestion(veq, decl, veq.Id);
                case "single":
                    return CreateSingleQuestion(veq, decl, veq.Id);
                case "grid":
                    return CreateGridQuestion(veq, decl, veq.Id);
                case "grid3d":
                    // Unlike the other branches, this one takes its id from veq.Id inside the
                    // callee, not from a parameter.
                    return CreateGrid3DQuestion(veq, decl);
            }

            // Any other layout type throws, including "open", which only CreateOpenInputQuestion
            // accepts.
            throw new SurveyEngineException("Unsupported QuestionType: " + qType);
        }

        /// <summary>
        /// Needs a parameterless constructor and sets only QuestionId and QuestionType; every other
        /// property is left for the caller to fill.
        /// </summary>
        private static T CreateQuestion<T>(string questionId, QuestionType questionType) where T : ModelQuestion, new()
        {
            var question = new T();
            question.QuestionId = questionId;
            question.QuestionType = questionType;
            return question;
        }

        /// <summary>
        /// Placeholders get an id and the placeholder type only, with no metadata fill.
        /// </summary>
        internal static DynamicQuestionPlaceholder CreateQuestionPlaceholder(string questionId)
        {
            return new DynamicQuestionPlaceholder()
                {
                    QuestionId = questionId,
                    QuestionType = QuestionType.QuestionPlaceholder
                };
        }

        public GridQuestion CreateGridQuestion(Question veq, Declarator decl, string questionId)
        {
            // A Ranking constraint on the question or declarator selects GridRankingQuestion,
            // returned typed as GridQuestion so the fill steps below handle both the same way.
            var question = ModelRendererMetaDataProvider.HasConstraintRule(veq, decl, ConstraintRules.Ranking)
                               ? (GridQuestion) CreateQuestion<GridRankingQuestion>(questionId, QuestionType.GridRanking)
                               : CreateQuestion<GridQuestion>(questionId, QuestionType.Grid);
            MetaDataProvider.FillQuestionMetaData(question, veq, decl);
            // The slider flag is true only for a GridLayout with GridSlider set; FillGridMetadata
            // below gets null when the layout is not a GridLayout.
            MetaDataProvider.FillSliderProperties(question, veq.InputLayout is GridLayout && (veq.InputLayout as GridLayout).GridSlider);
            MetaDataProvider.FillGridMetadata(question, veq.InputLayout as GridLayout);

            var listLayout = veq.InputLayout as ListLayout;
            // A list layout marked as a dropdown gets dropdown properties with no DropDown
            // element, so the provider must work without one.
            if (listLayout != null && listLayout.isDropdown)
            {
                MetaDataProvider.FillDropDownProperties(question, null);
            }
            return question;
        }

        public LogOn CreateLogOn(Question veq, OpenInput oi)
        {
            // Builds only the log-on container; the user-id and password fields are added
            // afterwards by AddLoginDetails, once per open input.
            var logOn = CreateQuestion<LogOn>(veq.Id, QuestionType.LogonQuestion);
            MetaDataProvider.FillQuestionMetaData(logOn, veq, oi.Decl);
            return logOn;
        }

        public void AddLoginDetails(LogOn logOn, Question veq, OpenInput oi)
        {
            OpenQuestionBase openQuestion;
            // The ids are matched exactly and case-sensitively; any other id throws below, and
            // neither field gets FillQuestionMetaData.
            if (oi.Id == "__useriD")
            {
                openQuestion = CreateQuestion<OpenQuestion>(oi.Id, QuestionType.Open);
                logOn.UserId = (OpenQuestion)openQuestion;
                // Only the user-id field takes a row count from the input; the password field
                // keeps its default.
                logOn.UserId.Rows = oi.rows;
            }
            else if (oi.Id == "__passwd")
            {
                openQuestion =  CreateQuestion<PasswordQuestion>(oi.Id, QuestionType.Password);
                logOn.Password = (PasswordQuestion)openQuestion;
            }
            else
            {
                throw new SurveyEngineException("Unknown question id in login details");
            }

            // Key is set to the question id, which here is the open input's id, since no metadata
            // fill would set it.
            openQuestion.Key = openQuestion.QuestionId;
            openQuestion.Title = MetaDataProvider.GetXssStrippedAndHtmlEncodedText(oi.Decl.Label);
        }

        public ModelQuestion CreateOpenInputQuestion(Question veq, OpenInput oi, Declarator decl)
        {
            // Same dispatch as CreateQuestion, except that "open" is accepted and "single" is not,
            // so a single layout throws here.
            var qType = veq.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture);

            switch (qType)
            {
                case "open":
                    return CreateOpenQuestion(veq, oi);
                case "multi":
                    return CreateMultiQuestion(veq, decl, veq.Id);
                case "grid":
                    return CreateGridQuestion(veq, decl, veq.Id);
                case "grid3d":
                    return CreateGrid3DQuestion(veq, decl);
            }

            throw new SurveyEngineException("Unsupported QuestionType: " + qType);
        }

        private OpenQuestionBase CreateOpenQuestion(Question veq, OpenInput oi)
        {
            OpenQuestionBase numOpenQuestion;

            // The checks run in order, so the first match wins; for example, a numeric declarator
            // with passwd set still yields a NumericQuestion.
            if (oi.Decl.IsNumeric())
            {
                numOpenQuestion = CreateQuestion<NumericQuestion>(veq.Id, QuestionType.Numeric);
            }
            else if (oi.Decl.IsOpenDate())
            {
                numOpenQuestion = CreateQuestion<DateQuestion>(veq.Id, QuestionType.Date);
            }
            else if (oi.passwd)
            {
                numOpenQuestion = CreateQuestion<PasswordQuestion>(veq.Id, QuestionType.Password);
            }
            else if (oi.Decl.IsImageUpload())
            {
                numOpenQuestion = CreateQuestion<ImageUploadQuestion>(veq.Id, QuestionType.ImageUpload);
                ((ImageUploadQuestion)numOpenQuestion).CameraOnly = oi.CameraOnly;
            }
            else
            {
                numOpenQuestion = CreateQuestion<OpenQuestion>(veq.Id, QuestionType.Open);
            }
            MetaDataProvider.FillQuestionMetaData(numOpenQuestion, veq, oi.Decl);
            // The as-cast gives null for open types that do not implement ISlider, and that null
            // goes straight to FillSliderProperties.
            MetaDataProvider.FillSliderProperties(numOpenQuestion as ISlider, oi.Slider);

            return numOpenQuestion;
        }

        public GeolocationQuestion CreateGeolocationQuestion(Question veq)
        {
            var geolocationQuestion = CreateQuestion<GeolocationQuestion>(veq.Id, QuestionType.Geolocation);
            MetaDataProvider.FillBaseProperties(geolocationQuestion, veq);
            // Only base properties are filled here, so Key is copied from the question id
            // explicitly.
            geolocationQuestion.Key = geolocationQuestion.QuestionId;
            return geolocationQuestion;
        }

        public ModelQuestion CreateDropDownQuestion(Question veq, DropDown dd)
        {
            // The dispatcher picks the class from the layout, and the dropdown element's
            // properties are then layered on top.
            var question = CreateQuestion(veq, dd.Decl);
            MetaDataProvider.FillDropDownProperties(question, dd);
            return question;
        }

        private Grid3DQuestion CreateGrid3DQuestion(Question veq, Declarator decl)
        {
            // Direct cast: a layout that is not a GridLayout throws InvalidCastException here. A
            // transposed grid becomes a MultiGrid and any other becomes a Grid3DQuestion.
            var grid3DType = ((GridLayout) veq.InputLayout).Transposed
            									  ? (Grid3DQuestion) CreateQuestion<MultiGrid>(veq.Id, QuestionType.MultiGrid)
            										: CreateQuestion<Grid3DQuestion>(veq.Id, QuestionType.Grid3D);
            
            MetaDataProvider.FillQuestionMetaData(grid3DType, veq, decl);
            return grid3DType;
        }

        public MultiQuestion CreateMultiQuestion(Question veq, Declarator decl, string questionId)
        {
            MultiQuestion multiQuestion;
            // Ranking is checked before the numeric and open declarator tests. A ranked list
            // layout with CaptureOrder becomes a plain Multi that records order; otherwise it
            // becomes a RankingQuestion.
            if (ModelRendererMetaDataProvider.HasConstraintRule(veq, decl, ConstraintRules.Ranking))
            {
                var inputLayout = veq.InputLayout as ListLayout;
                if (inputLayout != null && inputLayout.CaptureOrder)
                {
                    multiQuestion = CreateQuestion<MultiQuestion>(questionId, QuestionType.Multi);
                    multiQuestion.CaptureOrder = true;
                }
                else
                {
                    multiQuestion = CreateQuestion<RankingQuestion>(questionId, QuestionType.Ranking);
                }
            }
            else if (decl.IsNumeric())
            {
                multiQuestion = CreateQuestion<NumericListQuestion>(questionId, QuestionType.NumericList);
            }
            else if (decl.IsOpen())
            {
                multiQuestion = CreateQuestion<OpenTextListQuestion>(questionId, QuestionType.OpenTextList);
            }
            else
            {
                multiQuestion = CreateQuestion<MultiQuestion>(questionId, QuestionType.Multi);
            }
            MetaDataProvider.FillQuestionMetaData(multiQuestion, veq, decl);
            // The slider flag is true only for a list layout with NumericSlider set; classes that
            // do not implement ISlider pass null.
            MetaDataProvider.FillSliderProperties(multiQuestion as ISlider, veq.InputLayout is ListLayout && (veq.InputLayout as ListLayout).NumericSlider);

            return multiQuestion;
        }

        /// <summary>
        /// Gives internal callers the provider's metadata fill without building a question.
        /// </summary>
        internal void FillQuestionMetadata(ModelQuestion question, Question veq, Declarator decl)
        {
            MetaDataProvider.FillQuestionMetaData(question, veq, decl);
        }

        public SingleQuestion CreateLanguageDropDownQuestion(DropDown dd)
        {
            // The language chooser has no visual question, so key and title are set directly from
            // the dropdown element instead of through FillQuestionMetaData.
            var question = CreateQuestion<SingleQuestion>(dd.Id, QuestionType.Single);
            question.Key = question.QuestionId;
            question.Title = MetaDataProvider.GetXssStrippedAndHtmlEncodedText(dd.Decl.Label);
            MetaDataProvider.FillDropDownProperties(question, dd);
            return question;
        }

        public VideoCaptureQuestion CreateVideoCaptureQuestion(Question veq, Declarator decl, VideoCaptureInput input)
        {
            // The id comes from the capture input, not the visual question, while the metadata
            // still comes from veq and decl.
            var question = CreateQuestion<VideoCaptureQuestion>(input.Id, QuestionType.VideoCapture);
            MetaDataProvider.FillQuestionMetaData(question, veq, decl);
            // Duration limits are copied unchanged; no check is made here that the minimum is not
            // above the maximum.
            question.MinDurationInSeconds = input.MinDurationInSeconds;
            question.MaxDurationInSeconds = input.MaxDurationInSeconds;
            return question;
        }
        
        public AudioCaptureQuestion CreateAudioCaptureQuestion(Question veq, Declarator decl, AudioCaptureInput input)
        {
            // Mirrors video capture: the input id, metadata from veq and decl, and the duration
            // limits copied unchanged.
            var question = CreateQuestion<AudioCaptureQuestion>(input.Id, QuestionType.AudioCapture);
            MetaDataProvider.FillQuestionMetaData(question, veq, decl);
            question.MinDurationInSeconds = input.MinDurationInSeconds;
            question.MaxDurationInSeconds = input.MaxDurationInSeconds;
            return question;
        }
      
        public Telephone CreateTelephoneQuestion(Common.DataCarriers.VisualElements.Telephone telephone)
        {
            // Telephone questions get no metadata fill; only the id, type and telephone settings
            // are copied.
            var question = CreateQuestion<Telephone>(telephone.Id, QuestionType.Telephone);
            question.AllowDialing = telephone.AllowDialing;
            // The null-conditional keeps a missing override or transfer resource as null instead
            // of converting it to a string.
            question.OverridenTelephone = telephone.OverridenTelephone?.ToString();
            question.TelephoneCommandType = telephone.TelephoneCommandType;
            question.TransferResource = telephone.TransferResource?.ToString();
            return question;
        }
    }
}
