/*
 * Extends the partial Renderer with small helpers. These are an HTML table summary attribute used
 * only outside HTML5, JSON wrappers, a shared list of end states, and registration of widget
 * components and legacy modules with the script bootstrapper. The nested HierarchyWixComponent
 * holds the settings of one hierarchy question as plain read-only values, except apiEndpoint. That
 * property flushes the page-area buffer before it reads the deferred endpoint text, so the
 * endpoint reflects whatever the buffer held at that moment.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering;
using Tortebex.Framework.Common;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public partial class Renderer : RendererBase
	{
		/// <summary>
		/// Returns an empty string under HTML5. Otherwise it returns an attribute with a leading
		/// space that can be appended inside a tag, e.g. question q1 gives summary="Answers of q1".
		/// </summary>
		internal string GetAnswersSummary(string questionId) => IsHtml5 ? string.Empty : $" summary=\"Answers of {questionId}\"";
		protected static string ToJson(object input) => JsonHelper.ToJson(input, false);

		protected static T ParseJson<T>(string input) => JsonHelper.ParseJson<T>(input, false);

		/// <summary>
		/// Static, so one list is shared by every renderer instance and any change to it is seen by
		/// all of them.
		/// </summary>
		internal static List<string> StopStates = new List<string> { "quotafull", "screened", "complete" };
		/// <summary>
		/// True only when the current survey channel is Endpoint.
		/// </summary>
		private bool IsCapi => kernel.CurrentSurveyChannel == SurveyChannels.Endpoint;

		/// <summary>
		/// WIX Components (Widget)
		/// </summary>
		private void AddWixComponent(string moduleName, string jsPath, object component, IEnumerable<string> requires) => ScriptBootstrapper.AddWixComponent(moduleName, jsPath, component, requires == null ? null : new List<string>(requires));

		/// <summary>
		/// Forwards to the IEnumerable overload. The cast is what selects that overload; without it
		/// the string array would match this params overload again and recurse. A null array
		/// becomes a null requires list.
		/// </summary>
		private void AddWixComponent(string moduleName, string jsPath, object component, params string[] requires) => AddWixComponent(moduleName, jsPath, component, (IEnumerable<string>)requires);

		/// <summary>
		/// WIX Modules (legacy)
		/// </summary>
		private void AddWixModule(string moduleName, string jsPath, List<string> requires)
		{
			// When advanced features are off, nothing is registered and HideInputs is left
			// unchanged.
			if (!kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled)
			{
				return;
			}
			// Registering any legacy module also tells the bootstrapper to hide inputs.
			ScriptBootstrapper.HideInputs = true;
			ScriptBootstrapper.AddWixModule(moduleName, jsPath, requires);
		}
		/// <summary>
		/// True only for a legacy dynamic-list search request whose trigger is the question
		/// currently being rendered.
		/// </summary>
		private bool IsListSearch => RequestInfo.IsLegacyDynamicListSearchRequest && RequestInfo.DynamicQuestionTrigger == runtimeCtxt.CurrentQuestionId;


		/// <summary>
		/// The container selector is derived from the question id, e.g. q7 gives
		/// #q7_hierarchycontainer.
		/// </summary>
		private class HierarchyWixComponent
		{
			private readonly DeferredBufferElement _apiEndpoint;
			private readonly StringBuffer _pageAreaBuffer;


			public HierarchyWixComponent(string type, string q, string val, string template, string fieldsetId, DeferredBufferElement apiEnd, StringBuffer pageAreaBuffer, string optional, string select, bool forceLowestLevel, bool isRequired, int languageId)
			{
				this.isRequired = isRequired;
				this.languageId = languageId;
				this.type = type;
				_apiEndpoint = apiEnd;
				_pageAreaBuffer = pageAreaBuffer;
				this.fieldsetId = fieldsetId;
				this.template = template;
				value = val;
				questionId = q;
				this.optional = optional;
				this.forceLowestLevel = forceLowestLevel;
				this.select = select;
				container = $"#{q}_hierarchycontainer";
			}

			public string type { get; private set; }
			public string questionId { get; private set; }
			public string value { get; private set; }
			public string optional { get; private set; }
			public string select { get; private set; }
			public string template { get; private set; }
			public string fieldsetId { get; private set; }
			public string container { get; private set; }
			public bool forceLowestLevel { get; private set; }
			public bool isRequired { get; private set; }

			public string apiEndpoint
			{
				get
				{
					// Processes pending page-area content so the deferred element holds its text
					// before it is read. Every read of this property repeats the flush.
					_pageAreaBuffer.ProcessBufferContents();
					return _apiEndpoint.ToString();
				}
			}
			public int languageId { get; private set; }

		}
	}
}
