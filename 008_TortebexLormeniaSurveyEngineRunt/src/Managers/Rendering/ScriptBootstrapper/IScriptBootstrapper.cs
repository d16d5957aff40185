/*
 * Collects the client-side script for a page. It tracks the modules and Wix modules in use and
 * registers components for grids, sliders, rating scales, ranking, card sort, auto-sum, capture
 * order, image and answer buttons, media capture, dates and a smart banner. It also records
 * startup scripts. The Add and Enable methods register items by fieldset, element or question id,
 * and GetInitScript and GetStartupScript return script text.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using VisualElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.VisualElement;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
	public interface IScriptBootstrapper
	{
		string GetInitScript();
		Behaviors Behaviors { get; }

		IEnumerable<string> ModulesInUse { get; }
		IDictionary<string, object> WixModules { get; }

		bool HideInputs { get; set; }

		void AddWixModule(string moduleName, object definition);
		/// <summary>
		/// A Wix module can be given as a definition object, or as a script path with the names it
		/// requires; a component also carries a component object.
		/// </summary>
		void AddWixModule(string moduleName, string jsPath, List<string> requires);
		void AddWixComponent(string moduleName, string jsPath, object component, List<string> requires);

		void EnsureCommonScripts();

		void IncludeStylesheetLibrary();

		/// <summary>
		/// Grid highlighting takes an error cell style, grid errors as string lists per key, and
		/// cell background colours per key.
		/// </summary>
		void AddGridHighlightComponent(string gridErrorCellStyle, Dictionary<string, List<string>> gridErrors,
			Dictionary<string, string> gridCellBackgroundColors);

		void EnableCaptureOrderExclusive(string elementId);

		void AddImageUploadComponent(string elementId, string currentFieldsetId, bool cameraOnly);

		/// <summary>
		/// A startup script can be tied to one question id or added for the whole page.
		/// </summary>
		void AddQuestionStartupScript(string questionId, string script);

		void AddStartupScript(string script);

		string GetStartupScript();

		void AddDateComponent(string questionId, string currentFieldsetId);
		void AddScriptNavigation();
		void AddCardSortComponent(GridLayout gridLayout, SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId);
		void AddAutoSumComponentForMulti(string currentFieldsetId, Question question, int scale);
		void AddAutoSumComponentFor3DGrid(GridLayout gridLayout, string currentFieldsetId, Question question);
		void AddRankedOrderComponent(ListStruct listStruct, string currentFieldsetId, Question question);
		SliderSkin GetSliderSkin(bool vertical, SurveyLayoutPlaceholderDefinition inputs);
		void AddSingleSliderComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId,
			ListStruct listStruct);
		/// <summary>
		/// Both horizontal rating scale methods take the same parameters: excludeNonScored with the
		/// nonScoredItems values, and a template string.
		/// </summary>
		void AddHorizontalRatingScaleComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId,
			bool excludeNonScored, int[] nonScoredItems, string template);
		void AddHorizontalRatingScaleGridComponent(SurveyLayoutPlaceholderDefinition inputs, string currentFieldsetId,
			bool excludeNonScored, int[] nonScoredItems, string template);
		void AddCaptureOrderComponent(string currentFieldsetId);
		void AddImageButtonsComponent(string currentFieldsetId, ListStruct listStruct, Func<string, string> fixImageUrl);
		void AddLabelClickComponent(string currentFieldsetId);

		void AddAnswerButtonsComponent(string currentFieldsetId, ListStruct listStruct,
			Dictionary<string, string> styles);

		void AddRankedOrderClickComponent(string currentFieldsetId, bool useDefaultButtons);

		string NormalizeImageUrlInLayouts(string imageUrl);
		void AddSmartBannerComponent(SmartBannerProvider provider, string androidTemplate, string iosTemplate);
		void AddVideoCaptureComponent(string elementId, string currentFieldsetId);
		void AddAudioCaptureComponent(string elementId, string currentFieldsetId);
	}
}
