/*
 * Turns survey visual elements into responsive render output and accumulates the results on the
 * instance. Info and question elements are logged with the rendering monitor, paired with a layout
 * from the layout provider, and rendered through the responsive version; their startup scripts and
 * JSON models are registered on the script bootstrapper under the element id. Dynamic questions
 * get only a placeholder model. Telephone elements add no rendered element and instead write
 * hidden fields chosen by their command type. Both collections grow with every call, and the
 * first-element flag is derived from them, so call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public class ResponsiveQuestionRenderer : IVisualElementRenderer
	{
		private readonly IResponsiveVersion _responsiveVersion;
		private readonly ResponsiveScriptBootstrapper _scriptBootstrapper;
		private readonly PageContext _pageContext;
		private readonly IQuestionErrorProvider _questionErrorProvider;
		private readonly IResponseReader _responseReader;
		private readonly IResourceMessageReader _resourceMessageReader;
		private readonly IResponsiveQuestionLayoutProvider _responsiveQuestionLayoutProvider;
		private readonly RenderingMonitor _renderingMonitor;
		private readonly IRespondent _respondent;
		private readonly IHierarchyApiService _hierarchyApiService;
		private readonly ISearchableAnswerListProvider _searchableAnswerListProvider;

		/// <summary>
		/// Kept in render order. Whether this list is empty decides the IsFirst flag of the next
		/// normal question.
		/// </summary>
		private readonly List<RenderedVisualElement> _renderedVisualElements = new List<RenderedVisualElement>();
		public IEnumerable<RenderedVisualElement> RenderedVisualElements { get { return _renderedVisualElements; } }

		/// <summary>
		/// Keyed by field name, so later writes replace earlier ones. With two telephone elements,
		/// the second one's commandType wins, while a key set only by the first, such as
		/// dialingText, stays.
		/// </summary>
		private readonly Dictionary<string, string> _renderedHiddenFields = new Dictionary<string, string>();
		public IEnumerable<KeyValuePair<string, string>> RenderedHiddenFields { get { return _renderedHiddenFields; } }

		public ResponsiveQuestionRenderer(IResponsiveVersion responsiveVersion, ResponsiveScriptBootstrapper scriptBootstrapper, PageContext pageContext, IQuestionErrorProvider questionErrorProvider, IResponseReader responseReader, IResourceMessageReader resourceMessageReader, IResponsiveQuestionLayoutProvider responsiveQuestionLayoutProvider,
			RenderingMonitor renderingMonitor, IRespondent respondent, IHierarchyApiService hierarchyApiService, ISearchableAnswerListProvider searchableAnswerListProvider)
		{
			_responsiveVersion = responsiveVersion;
			_scriptBootstrapper = scriptBootstrapper;
			_pageContext = pageContext;
			_questionErrorProvider = questionErrorProvider;
			_responseReader = responseReader;
			_resourceMessageReader = resourceMessageReader;
			_responsiveQuestionLayoutProvider = responsiveQuestionLayoutProvider;
			_renderingMonitor = renderingMonitor;
			_respondent = respondent;
			_hierarchyApiService = hierarchyApiService;
			_searchableAnswerListProvider = searchableAnswerListProvider;
		}

		/// <summary>
		/// The layout's startup script is registered before the element's own script, which is
		/// added only when it is not null.
		/// </summary>
		private void RenderNormalQuestion(VisualElement visualElement, ResponsiveQuestionLayout questionLayout)
		{
			var startupScript = questionLayout.GetStartupScript();
			_scriptBootstrapper.AddQuestionStartupScript(visualElement.Id, startupScript, true);
			if (visualElement.StartupScript != null)
			{
				var visualElementStartupScript = visualElement.StartupScript.ToString();
				_scriptBootstrapper.AddQuestionStartupScript(visualElement.Id, visualElementStartupScript, true);
			}
			// IsFirst is true only while nothing has been rendered yet, and dynamic placeholders
			// count too. If a placeholder is rendered first, no normal question is marked first.
			var context = new QuestionContext
			{
				QuestionLayout = questionLayout,
				QuestionErrors = _questionErrorProvider.GetQuestionErrors(visualElement),
				MaskingHelper = new MaskingHelperFactory().GetMaskingHelper(visualElement),
				IsFirst = !_renderedVisualElements.Any()
			};
			var renderedQuestion = _responsiveVersion.RenderQuestion(visualElement.Model, _pageContext, context, _responseReader, _resourceMessageReader, _hierarchyApiService, _searchableAnswerListProvider);
			// The serialized model is registered under the same id as the startup scripts, so both
			// stay tied to one element.
			_scriptBootstrapper.AddResponsiveQuestionModel(visualElement.Id, renderedQuestion.Model.ToJson());

			_renderedVisualElements.Add(new RenderedVisualElement { Id = visualElement.Id, IsPlaceholder = false, Question = renderedQuestion });
		}

		/// <summary>
		/// Skips layout lookup, error collection, masking, startup scripts and usage logging, and
		/// marks the entry as a placeholder.
		/// </summary>
		public void RenderDynamicQuestion(VisualElement visualElement)
		{
			var renderedPlaceholder = _responsiveVersion.RenderDynamicQuestionPlaceholder(visualElement.Model);

			_scriptBootstrapper.AddResponsiveQuestionModel(visualElement.Id, renderedPlaceholder.Model.ToJson());

			_renderedVisualElements.Add(new RenderedVisualElement { Id = visualElement.Id, IsPlaceholder = true, Question = renderedPlaceholder });
		}

		public void RenderInfo(Info info)
		{
			// Usage is logged before rendering, so it is recorded even if rendering then throws.
			_renderingMonitor.LogQuestionUsage(info);
			RenderNormalQuestion(info, _responsiveQuestionLayoutProvider.GetInfoLayout(info));
		}

		public void RenderQuestion(Question question)
		{
			// Same order as for info elements: the usage log comes first, then the layout is
			// fetched and the question is rendered.
			_renderingMonitor.LogQuestionUsage(question);
			RenderNormalQuestion(question, _responsiveQuestionLayoutProvider.GetQuestionLayout(question));
		}

		public void RenderTelephone(Telephone telephone)
		{
			// Each supported case stores its enum name as commandType. Any other value throws an
			// ArgumentException, and earlier hidden fields stay in place.
			switch (telephone.TelephoneCommandType)
			{
				case Authoring.Schema.Telephony.TelephoneCommandType.DiallingDone:
					_renderedHiddenFields["commandType"] = Authoring.Schema.Telephony.TelephoneCommandType.DiallingDone.ToString();
					break;
				case Authoring.Schema.Telephony.TelephoneCommandType.BeginDialling:
					_renderedHiddenFields["commandType"] = Authoring.Schema.Telephony.TelephoneCommandType.BeginDialling.ToString();
					_renderedHiddenFields["language"] = _respondent.LanguageId.ToString();
					// A non-null overridden telephone takes precedence over the respondent's own
					// number.
					_renderedHiddenFields["telephone"] = telephone.OverridenTelephone != null ? telephone.OverridenTelephone.ToString() : _respondent.TelephoneNumber;
					// The text for the respondent's language is looked up and HTML-encoded before
					// it goes into a hidden field.
					_renderedHiddenFields["dialingText"] = HttpUtil.HtmlEncode(telephone.Text[_respondent.LanguageId]);
					break;
				case Authoring.Schema.Telephony.TelephoneCommandType.HandoverControlToAPhone:
					_renderedHiddenFields["commandType"] = Authoring.Schema.Telephony.TelephoneCommandType.HandoverControlToAPhone.ToString();
					_renderedHiddenFields["allowDialing"] = telephone.AllowDialing.ToString();
					break;
				case Authoring.Schema.Telephony.TelephoneCommandType.TakeControlFromPhone:
					_renderedHiddenFields["commandType"] = Authoring.Schema.Telephony.TelephoneCommandType.TakeControlFromPhone.ToString();
					break;
				case Authoring.Schema.Telephony.TelephoneCommandType.HandOverToAnAgent:
					_renderedHiddenFields["commandType"] = Authoring.Schema.Telephony.TelephoneCommandType.HandOverToAnAgent.ToString();
					// Falls back to an empty string, so the transferResource key is written even
					// when no resource is set.
					_renderedHiddenFields["transferResource"] = telephone.TransferResource != null ? telephone.TransferResource.ToString() : string.Empty;
					break;
				default:
					throw new ArgumentException(string.Format("Unsupported command type {0} detected.", telephone.TelephoneCommandType));
			}
		}
	}
}
