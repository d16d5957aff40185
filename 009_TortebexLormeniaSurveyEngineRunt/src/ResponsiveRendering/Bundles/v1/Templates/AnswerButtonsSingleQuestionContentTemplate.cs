/*
 * Renders a single-choice answer-button list as HTML: a radiogroup whose items carry role radio,
 * with the chosen answer found by comparing Question.Value to each answer's Code. TransformText
 * walks Question.Answers in order, writing group start and end markers around groups and, per
 * answer, either the default or the accessible layout chosen by Question.IsAccessible. Selection
 * drives the selected class, aria-checked, a roving tab index, and the tab order and aria-hidden
 * of any "other" text input, whose text comes from Question.OtherValues. Column styles come from a
 * MultiColumnsTemplateHelper built from the same view model.
 */
#pragma warning disable 0162 // disable "Unreachable code detected" warnings in generated code

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using System;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
	using System.Collections.Generic;
	using System.Linq;

    /// <summary>
    /// Concrete, unlike the multi-select base: selection is the single Question.Value string rather
    /// than a set of codes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class AnswerButtonsSingleQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.SingleViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate
    {
        /// <summary>
        /// Built from the question itself, so column settings come from the SingleViewModel.
        /// </summary>
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        public AnswerButtonsSingleQuestionContentTemplate(SingleViewModel question) : base(question)
        {
	        _multiColumnsHelper = new MultiColumnsTemplateHelper(question);
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison; a null Value matches no answer with a non-null code,
        /// so nothing renders as selected.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer)
	    {
	    	return string.Equals(Question.Value, answer.Code, StringComparison.Ordinal);
	    }

	    /// <summary>
	    /// Roving tab index: the selected radio gets "0", or the first answer when Value is null,
	    /// empty or whitespace. Example: answers A, B, C with Value "" give A "0" and B, C "-1";
	    /// Value "B" gives only B "0". A non-blank Value matching no code leaves every radio at
	    /// "-1".
	    /// </summary>
	    private string TabIndex(AnswerViewModel answer)
	    {
		    var isFocusable = false;
		    if (string.IsNullOrWhiteSpace(Question.Value))
		    {
			    // TabIndex runs only inside the answers loop, so Answers is non-empty when First
			    // is called.
			    isFocusable = Question.Answers.First().Code == answer.Code;
		    }
		    else
		    {
			    isFocusable = IsSelected(answer);
		    }

	    	if (!isFocusable)
	    	{
	    		return "-1";
	    	}
	    	return "0";
	    }

	    /// <summary>
	    /// Same rule as the multi-select version: the input is tabbable only while its answer is
	    /// the selected one.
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
	    /// Mirrors OtherTabIndex so hidden inputs are also untabbable.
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
	    /// Does not check selection, so an OtherValues entry for an unselected answer is still
	    /// written into its box; returns null when the code has no entry.
	    /// </summary>
	    public string OtherValue(AnswerViewModel answer)
	    {
	    	if (!Question.OtherValues.ContainsKey(answer.Code))
            {
	    		return null;
            }
	    	return Question.OtherValues[answer.Code].Encode();
	    }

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
        /// Summary for the group's end marker: empty if the selected answer is not in this group,
        /// otherwise one entry. That entry is the typed "other" text when an entry exists, or else
        /// the answer text.
        /// </summary>
        private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group)
        {
	        // Exits early when the chosen code is not listed in this group, which also covers the
	        // case where nothing is selected and the blank Value is no listed code.
	        if (!group.AnswerCodes.Contains(Question.Value))
	        {
		        return Enumerable.Empty<string>();
	        }

	        // First throws InvalidOperationException if no answer has this code, so group codes
	        // and answer codes have to agree.
	        var answer = Question.Answers.First(answer => answer.Code == Question.Value);

	        // Unlike the multi-select version, an "other" answer with no typed entry falls back to
	        // its answer text: with no entry it gives the answer's text, with entry "blue" it
	        // gives "blue". The text is not encoded here.
	        return new string[] {answer.Other != null && Question.OtherValues.ContainsKey(answer.Code) ? Question.OtherValues[answer.Code] : answer.Text};
        }

        public override string TransformText()
        {
    this.Write("\r\n");

	var isRtl = Question.IsRtl;
	// With multi-columns the list gets cf-list--multi-columns, otherwise only cf-list--compact.
	var questionStyle = IsMultiColumns ? "cf-list--multi-columns" : "";
	var compactStyle = IsMultiColumns ? "" : "cf-list--compact";

    this.Write(" \r\n<div class=\"cf-list ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(compactStyle));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(questionStyle));
    
    this.Write("\" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
    
    this.Write(" role=\"radiogroup\" ");
    
    // Read-only, required, invalid and error ARIA attributes sit on the radiogroup container, not
    // on individual radios.
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
    
    this.Write(" ");
    
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
    
    this.Write(">\r\n    ");
     // Group start and end markers are emitted around the answers that IsFirstInGroup and
     // IsLastInGroup report.
     foreach (var answer in Question.Answers) { 
    this.Write(" \r\n    ");
     var selectedStyle = IsSelected(answer) ? "cf-answer-button--selected" : "" 
    ;
    this.Write("    ");
     var selectedAria = IsSelected(answer) ? "true" : "false" 
    ;
    this.Write("    ");
     var group = answer.GetGroup(Question.AnswerGroups); 
    this.Write("\r\n        ");
     if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
    this.Write("            ");
    this.Write(this.ToStringHelper.ToStringWithCulture( GroupHelper.RenderStart(Question, group) ));
    this.Write("\r\n        ");
     } 
    this.Write("\r\n         ");
     // Default layout: the radio and any "other" input share one list item. Accessible layout: a
     // nested button div, with the input in a sibling container.
     if (!Question.IsAccessible) { 
    this.Write("        <div class=\"cf-list__item cf-answer-button ");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedStyle));
    this.Write(" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
    this.Write("\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
    this.Write(" tabindex=\"");
    // Roving tab index from TabIndex, which both layouts use.
    this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer)));
    this.Write("\" role=\"radio\" aria-checked=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(selectedAria));
    this.Write("\" ");
    this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
    this.Write(">\r\n            ");
     // Here the text box replaces the label, with the encoded answer text as placeholder and the
     // typed text from OtherValue.
     if (answer.Other != null) { 
    this.Write("            <input class=\"cf-text-box cf-text-box--text-aligned cf-answer-button__other-input ");
    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
    this.Write("\" type=\"text\" id=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
    this.Write("\" value=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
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
    this.Write("\" tabindex=\"");
    this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer)));
    this.Write("\" role=\"radio\" aria-checked=\"");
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
    // In the accessible layout the value comes from answer.Other.Value.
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
    // The summary has at most one entry, the selected answer's, and only for the group containing
    // it.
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
