/*
 * Renders a multi-select answer-button list as HTML, with a subclass supplying which answer codes
 * are checked and what text was typed into "other" boxes. TransformText walks Question.Answers
 * once in order. It writes a group start marker before the first answer of a group and an end
 * marker after the last, and the end marker gets that group's checked-answer summary from
 * GetGroupShortInfo. Each answer becomes a checkbox-role element whose selected class and
 * aria-checked come from IsSelected. An answer with Other set also gets a text input whose tab
 * index and aria-hidden follow that same selection. Column layout styles are forwarded to a
 * MultiColumnsTemplateHelper built in the constructor.
 */
#pragma warning disable 0162 // disable "Unreachable code detected" warnings in generated code

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Abstract: a subclass must provide SelectedAnswerCodes and OtherValues, which the selection
    /// and other-text lookups below read; IMultiColumnsTemplate is met by forwarding to the helper.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal abstract class AnswerButtonsMultiQuestionContentTemplateBase : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.QuestionWithAnswersViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate
    {
        /// <summary>
        /// Built once in the constructor and only read afterwards; IsMultiColumns and both
        /// grid-style methods forward to it.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        /// <summary>
        /// Question and column settings arrive as separate arguments, so a caller whose view model
        /// implements both types can pass the same instance twice.
        /// </summary>
        protected AnswerButtonsMultiQuestionContentTemplateBase(QuestionWithAnswersViewModel question, IMultiColumnsViewModel multiColumnsQuestion) : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(multiColumnsQuestion);
        }

        /// <summary>
        /// Matched against AnswerViewModel.Code with Contains and enumerated again on every
        /// IsSelected call, which runs several times per answer while rendering.
        /// </summary>
        protected abstract IEnumerable<string> SelectedAnswerCodes { get; }

        /// <summary>
        /// Typed "other" text keyed by answer code; callers here check ContainsKey first, so a
        /// missing code means no text rather than an exception.
        /// </summary>
        protected abstract IDictionary<string, string> OtherValues {get;}

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        /// <summary>
        /// Gives the typed text for the answer's code passed through Encode, or null when
        /// OtherValues has no entry for that code.
        /// </summary>
        private string GetOtherValue(AnswerViewModel answer)
	{
		if (!OtherValues.ContainsKey(answer.Code))
        {
			return null;
        }
		return OtherValues[answer.Code].Encode();
	}

	/// <summary>
	/// An unchecked answer's input gets "-1", which keeps it out of keyboard tab order; once the
	/// answer is checked, "0" makes it reachable.
	/// </summary>
	private string OtherTabIndex(AnswerViewModel answer)
	{
		if (!IsSelected(answer))
		{
			return "-1";
		}
		return "0";
	}

	/// <summary>
	/// Kept in step with OtherTabIndex, so an input is aria-hidden exactly while it is out of the
	/// tab order.
	/// </summary>
	private string OtherHidden(AnswerViewModel answer)
	{
		if (!IsSelected(answer))
		{
			return "true";
		}
		return "false";
	}

	/// <summary>
	/// Case-sensitive match of the code using the default string equality of Contains.
	/// </summary>
	private bool IsSelected(AnswerViewModel answer)
	{
		return SelectedAnswerCodes.Contains(answer.Code);
	}

	/// <summary>
	/// Summary texts for a group's end marker: one entry per checked answer in the group, in answer
	/// order. For an "other" answer it is the typed text, or empty when OtherValues has no entry
	/// for it. This text is not encoded here.
	/// </summary>
	private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group)
	{
		// Example: in a group with answers A, B and C, where A and C are checked and C is an
		// "other" answer whose typed text is "x", this yields A's text, then "x".
		return Question.Answers
			.Where(answer => group.Code == answer.GroupCode && SelectedAnswerCodes.Contains(answer.Code))
			.Select(answer => answer.Other != null ? (OtherValues.ContainsKey(answer.Code) ? OtherValues[answer.Code] : String.Empty) : answer.Text);
	}

        /// <summary>
        /// The HTML is accumulated in GenerationEnvironment through Write calls, so the order of
        /// the calls is the order of the markup.
        /// </summary>
        public override string TransformText()
        {
    this.Write("\r\n");

	// The two layout classes exclude each other: multi-columns gets cf-list--multi-columns and no
	// compact class, otherwise the list gets only cf-list--compact.
	var questionStyle = IsMultiColumns ? "cf-list--multi-columns" : "";
	var compactStyle = IsMultiColumns ? "" : "cf-list--compact";

    this.Write(" \r\n<div class=\"cf-list ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(compactStyle));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(questionStyle));
    
    this.Write("\" ");
    
    // Written after the class attribute's closing quote, so the helper's result lands in the tag
    // as raw attribute text.
    this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
    
    this.Write(" role=\"group\" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
    
    this.Write(">\r\n    ");
     // Group markers are written inside this loop, around whichever answers IsFirstInGroup and
     // IsLastInGroup report.
     foreach (var answer in Question.Answers) { 
    this.Write(" \r\n    ");
     var selectedStyle = IsSelected(answer) ? "cf-answer-button--selected" : "" 
    ;
    this.Write("    ");
     var selectedAria = IsSelected(answer) ? "true" : "false" 
    ;
    this.Write("    ");
     // Looked up once per answer and shared by RenderStart and RenderEnd in the same iteration.
     var group = answer.GetGroup(Question.AnswerGroups); 
    this.Write("        ");
     if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
    this.Write("            ");
    this.Write(this.ToStringHelper.ToStringWithCulture( GroupHelper.RenderStart(Question, group) ));
    this.Write("\r\n        ");
     } 
    this.Write("\r\n        ");
     // Default layout puts the checkbox role and any "other" input in one list item; the
     // accessible layout nests a separate button div and puts the input in a sibling container.
     if (!Question.IsAccessible) { 
    this.Write("        <div class=\"cf-list__item cf-answer-button ");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedStyle));
    this.Write(" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
    this.Write("\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
    this.Write(" tabindex=\"0\" role=\"checkbox\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
    this.Write(" aria-checked=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedAria));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
    this.Write(">\r\n            ");
     // Here an "other" answer shows the text box in place of the label div, with the encoded
     // answer text as placeholder.
     if (answer.Other != null) { 
    this.Write("            <input class=\"cf-text-box cf-text-box--text-aligned cf-answer-button__other-input  ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
    this.Write("\" type=\"text\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
    this.Write("\" value=\"");
    // Typed text comes from OtherValues through GetOtherValue.
    this.Write(this.ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
    this.Write("\" placeholder=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
    this.Write(" autocomplete=\"off\" tabindex=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
    this.Write(" aria-hidden=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
    this.Write("\"/>\r\n            ");
     } else { 
    this.Write("            <div class=\"cf-answer-button__text\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
    this.Write("\">");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
    this.Write("</div>\r\n            ");
     } 
    this.Write("        </div>\r\n        ");
     } else { 
    this.Write("        <div class=\"cf-list__item\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
    this.Write(" >\r\n            <div class=\"cf-answer-button ");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedStyle));
    this.Write(" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
    this.Write(" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-answer-button")));
    this.Write("\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
    this.Write("\" tabindex=\"0\" role=\"checkbox\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
    this.Write(" aria-checked=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedAria));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
    this.Write(">\r\n                <div class=\"cf-answer-button__text\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
    this.Write("\">");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
    this.Write("</div>\r\n            </div>\r\n            ");
     if (answer.Other != null) { 
    this.Write("            <div class=\"cf-answer-button-other ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-answer-button-other")));
    this.Write("\">\r\n                <input id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
    this.Write("\" type=\"text\" class=\"cf-text-box ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
    this.Write("\" value=\"");
    // In the accessible layout the input's value comes from answer.Other.Value.
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
    this.Write(" tabindex=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
    this.Write(" aria-hidden=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
    this.Write("\"/>\r\n            </div>\r\n            ");
     } 
    this.Write("        </div>\r\n        ");
     } 
    this.Write("\r\n        ");
     if (answer.IsLastInGroup(Question.AnswerGroups)) { 
    this.Write("            ");
    // When none of the group's answers is checked, GetGroupShortInfo yields an empty sequence for
    // RenderEnd.
    this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group, GetGroupShortInfo(group))));
    this.Write("\r\n        ");
     } 
    this.Write("\r\n    ");
     } 
    this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
#pragma warning restore 0162
