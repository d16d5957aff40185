/*
 * Declares the contract for a survey page renderer. It exposes settable PageForm and Page
 * properties next to Display, which turns a state-machine page into a StringBuffer. It also hands
 * out placeholder and substitution elements and accepts invalid-question and grid-error marks.
 */
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.Core.Common.Language;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	public interface ISurveyPageRenderer
	{
		PageForm PageForm { get; set; }
		global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Page Page { get; set; }
		StringBuffer Display(FSM_Page fsmPage);
		RendererType RendererType { get; }
		RenderingMonitor RenderingMonitor { get; }
		string QuoteBegin { get; }
		string QuoteEnd { get; }
		bool IsAccessibilityRenderer { get; }
		/// <summary>
		/// Pairs with the read-only IsAccessibilityRenderer flag, letting callers switch the bypass
		/// on or off.
		/// </summary>
		void SetAccessibilityBypass(bool bypass);
		IPlaceholder CreatePlaceholder();
		ISubstitutionElement CreateSubstitutionElement();
		void MarkQuestionInvalid(string ident);
	    void AddGridErrorInput(string ident, string id);
	}
}
