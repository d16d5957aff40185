using System;
using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
internal class DropdownSingleQuestionContentTemplate : QuestionContentTemplate<SingleViewModel>
{
	public DropdownSingleQuestionContentTemplate(SingleViewModel question) : base(question)
    {
        QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
    }
	
    private bool IsSelected(AnswerViewModel answer)
    {
        return string.Equals(Question.Value, answer.Code, StringComparison.OrdinalIgnoreCase);
    }

public override string TransformText()
{
this.Write(@"
<div class=""cf-dd-answer"">
    <select class=""cf-dd-answer__input cf-dropdown ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-dropdown")));
this.Write(@""" ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));
this.Write(@" id=""");
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
this.Write(@""" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
this.Write(@">
        <option class=""cf-dropdown__item"" value="""">");
this.Write(this.ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
this.Write(@"</option>

        ");
foreach (var answer in Question.Answers) { 
this.Write(@" 

        ");
if (answer.IsFirstInGroup(Question.AnswerGroups)) {
this.Write(@"        <optgroup label=""");
this.Write(this.ToStringHelper.ToStringWithCulture(answer.GetGroup(Question.AnswerGroups).Title));
this.Write(@""">
        ");
}
this.Write(@"
        ");
var selectedClass = IsSelected(answer) ? "cf-dropdown__item--selected" : ""; 
this.Write(@"        ");
var selectedAttr = IsSelected(answer) ? "selected" : "";
this.Write(@"        <option class=""cf-dropdown__item ");
this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
this.Write(@""" ");
this.Write(this.ToStringHelper.ToStringWithCulture(selectedAttr));
this.Write(@" value=""");
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Code));
this.Write("\">");
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
this.Write("</option>\r\n\r\n        ");
if (answer.IsLastInGroup(Question.AnswerGroups)) {
this.Write("        </optgroup>\r\n        ");
}
this.Write("\r\n        ");
 } 
this.Write("    </select>\r\n</div>");
return this.GenerationEnvironment.ToString();
}
}

internal class DynamicQuestionPlaceholderTemplate : DivTemplate
{
    public DynamicQuestionPlaceholderTemplate(string questionId) : base("", new string[] {"cf-dynamic-question-placeholder"})
    {
        SetAttibute("id", questionId);
        SetAttibute("aria-hidden", "true");
    }
}

[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
internal class EmailQuestionContentTemplate : QuestionContentTemplate<EmailViewModel>
{
	public EmailQuestionContentTemplate(EmailViewModel question) : base(question)
    {
        QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
    }

public override string TransformText()
{
this.Write(@"
<div class=""cf-email-answer ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-email-answer")));
this.Write(@""">
    <input type=""email"" class=""cf-email-answer__input cf-text-box cf-text-box--email ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));
this.Write(@""" id=""");
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
this.Write(@""" value=""");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(Question.Value)));
this.Write(@""" ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
this.Write(" ");
this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
this.Write(" />\r\n</div>");
return this.GenerationEnvironment.ToString();
}
}
}
