using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.MultiGrid
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class MobileMultiGridQuestionContentTemplate : MultiGridQuestionContentTemplateBase, IHtmlTemplate
    {
        public MobileMultiGridQuestionContentTemplate(Grid3DViewModel question)
            : base(question)
        {
        }
        
        public string Render()
        {
            return this.TransformText();
        }
        
        protected override INodeIdProvider CreateIdProvider(QuestionViewModel question)
        {
            return new MobileNodeIdProvider(new NodeIdProvider(question));
        }
        
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-mobile-multi-grid ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-mobile-multi-grid")));
            Write("\">\r\n\r\n");
            foreach (var q in Question.Questions) {
                Write("    ");
                var Id = CreateIdProvider(q);
                Write("    ");
                var Acc = new AccessibilityHelper(q, Id);
                Write("\r\n    <div class=\"cf-mobile-multi-grid__question cf-mobile-multi-grid-question\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(Id.QuestionId()));
                Write("\">\r\n\r\n        <div class=\"cf-mobile-multi-grid-question__title\">\r\n            <div class=\"cf-mobile-multi-grid-question__text\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(Id.QuestionTextId()));
                Write("\">");
                Write(ToStringHelper.ToStringWithCulture(q.Text));
                Write("</div>\r\n        </div> \r\n\r\n        <div class=\"cf-mobile-multi-grid-question__content\">\r\n            ");
                var showNarrow = IsAnswerButtonsEnabled ? "cf-list--narrow" : string.Empty;
                Write("\r\n            <div class=\"cf-list ");
                Write(ToStringHelper.ToStringWithCulture(showNarrow));
                Write("\" role=\"group\" ");
                Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelledByQuestionAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Acc.AriaRequiredAttr()));
                Write(">\r\n\r\n            ");
                foreach (var a in Question.Answers) {
                    Write("\r\n            <div class=\"cf-list__item\">\r\n            \r\n                ");
                    if (IsAnswerButtonsEnabled) {
                        Write("\r\n                    ");
                        var answerStyle = IsSelected(q, a) ? "cf-button-answer--selected" : string.Empty;
                        Write("                    ");
                        var buttonStyle = IsSelected(q, a) ? "cf-button--selected" : string.Empty;
                        Write("                    ");
                        var selectedState = IsSelected(q, a) ? "true" : "false";
                        Write("\r\n                    <div class=\"cf-button-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerStyle));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-button-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(a.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerId(a)));
                        Write("\">\r\n                        ");
                        var role = a.IsExclusive ? "radio" : "checkbox";
                        Write("\r\n                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerControlId(a)));
                        Write("\" class=\"cf-button-answer__button cf-button ");
                        Write(ToStringHelper.ToStringWithCulture(buttonStyle));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(q, a)));
                        Write(" role=\"");
                        Write(ToStringHelper.ToStringWithCulture(role));
                        Write("\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(selectedState));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswer(a)));
                        Write(">\r\n                            ");
                        if (a.IsOther) {
                            Write("                            <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerOtherId(a)));
                            Write("\" class=\"cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write(" cf-button-answer__other cf-button-answer__other--inside\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(a.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherValue(q, a)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswerTextAttr(a)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                            ");
                        } else {
                            Write("                            <div class=\"cf-button-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerTextId(a)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(a.Text));
                            Write("</div>\r\n                            ");
                        }
                        Write("                        </div>\r\n                    </div>\r\n\r\n                ");
                    } else if (a.ImagesSettings != null) {
                        Write(" \r\n\r\n                ");
                        var answerStyle = IsSelected(q, a) ? "cf-image-answer--selected" : string.Empty;
                        Write("                <div class=\"cf-image-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerStyle));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-image-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(a.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerId(a)));
                        Write("\">\r\n                    <div class=\"cf-image-answer__control\">\r\n                        ");
                        Write(ToStringHelper.ToStringWithCulture(RenderImageControl(q, a)));
                        Write("\r\n                    </div>\r\n                    ");
                        if (a.IsOther) {
                            Write("                    <div class=\"cf-image-answer__content\">\r\n                        <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerOtherId(a)));
                            Write("\" class=\"cf-image-answer__other cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write("\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(a.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherValue(q, a)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswerTextAttr(a)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                    </div>\r\n                    ");
                        }
                        Write("                </div>\r\n\r\n                ");
                    } else if (a.IsExclusive) {
                        Write(" \r\n\r\n                ");
                        var answerStyle = IsSelected(q, a) ? "cf-radio-answer--selected" : string.Empty;
                        Write("                ");
                        var radioStyle = IsSelected(q, a) ? "cf-radio--selected" : string.Empty;
                        Write("                ");
                        var selectedState = IsSelected(q, a) ? "true" : "false";
                        Write("                <div class=\"cf-radio-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerStyle));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(a.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerId(a)));
                        Write("\">\r\n                    <div class=\"cf-radio-answer__control\">\r\n                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerControlId(a)));
                        Write("\" class=\"cf-radio ");
                        Write(ToStringHelper.ToStringWithCulture(radioStyle));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(q, a)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(selectedState));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswer(a)));
                        Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-radio-answer__content\">\r\n                        ");
                        if (a.IsOther) {
                            Write("                        <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerOtherId(a)));
                            Write("\" class=\"cf-radio-answer__other cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write("\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(a.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherValue(q, a)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswerTextAttr(a)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                        ");
                        } else {
                            Write("                        <div class=\"cf-radio-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerTextId(a)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(a.Text));
                            Write("</div>\r\n                        ");
                        }
                        Write(" \r\n                    </div>\r\n                </div>\r\n\r\n                ");
                    } else {
                        Write(" \r\n\r\n                ");
                        var answerStyle = IsSelected(q, a) ? "cf-checkbox-answer--selected" : string.Empty;
                        Write("                ");
                        var checkboxStyle = IsSelected(q, a) ? "cf-checkbox--selected" : string.Empty;
                        Write("                ");
                        var selectedState = IsSelected(q, a) ? "true" : "false";
                        Write("                <div class=\"cf-checkbox-answer ");
                        Write(ToStringHelper.ToStringWithCulture(answerStyle));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(a.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerId(a)));
                        Write("\">\r\n                    <div class=\"cf-checkbox-answer__control\">\r\n                        <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(Id.AnswerControlId(a)));
                        Write("\" class=\"cf-checkbox ");
                        Write(ToStringHelper.ToStringWithCulture(checkboxStyle));
                        Write("\"  ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(q, a)));
                        Write(" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(selectedState));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswer(a)));
                        Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-checkbox-answer__content\">\r\n                        ");
                        if (a.IsOther) {
                            Write("                        <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerOtherId(a)));
                            Write("\" class=\"cf-checkbox-answer__other cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write("\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(a.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherValue(q, a)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(Acc.AriaLabelByAnswerTextAttr(a)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                        ");
                        } else {
                            Write("                        <div class=\"cf-checkbox-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(Id.AnswerTextId(a)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(a.Text));
                            Write("</div>\r\n                        ");
                        }
                        Write(" \r\n                    </div>\r\n                </div>\r\n\r\n                ");
                    }
                    Write("\r\n            </div>\r\n\r\n            ");
                }
                Write("            </div>\r\n        </div>\r\n\r\n    </div>\r\n\r\n");
            }
            Write("\r\n</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class MultiGridQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly Grid3DViewModel _question;
        
        private string MobileQuestionContentId
        {
            get
            {
                return "mobile_" + _question.QuestionId + "_content";
            }
        }
        
        private string DesktopQuestionContentId
        {
            get
            {
                return "desktop_" + _question.QuestionId + "_content";
            }
        }
        
        public MultiGridQuestionContentTemplate(Grid3DViewModel question)
        {
            _question = question;
        }
        
        private string RenderMobileVersion()
        {
            var template = new MobileMultiGridQuestionContentTemplate(_question);

            return template.Render();
        }
        
        private string RenderDesktopVersion()
        {
            var template = new DesktopMultiGridQuestionContentTemplate(_question);

            return template.Render();
        }
        
        public string Render()
        {
            return this.TransformText();
        }
        
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-question__content cf-question__content--mobile\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(MobileQuestionContentId));
            Write("\">\r\n    ");
            Write(ToStringHelper.ToStringWithCulture(RenderMobileVersion()));
            Write("\r\n</div>\r\n<div class=\"cf-question__content cf-question__content--desktop cf-question__content--no-padding\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(DesktopQuestionContentId));
            Write("\">\r\n    ");
            Write(ToStringHelper.ToStringWithCulture(RenderDesktopVersion()));
            Write("\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    public abstract class MultiGridQuestionContentTemplateBase : TemplateBase
    {
        protected readonly Grid3DViewModel Question;
        protected readonly bool IsAnswerButtonsEnabled;
        protected readonly bool IsImagesInAnswersEnabled;
        protected readonly INodeIdProvider NodeIdProvider;
        protected readonly AccessibilityHelper AccessibilityHelper;
        
        protected abstract INodeIdProvider CreateIdProvider(QuestionViewModel question);
        
        protected INodeIdProvider ID
        {
            get
            {
                return NodeIdProvider;
            }
        }
        
        protected AccessibilityHelper ACC
        {
            get
            {
                return AccessibilityHelper;
            }
        }
        
        protected MultiGridQuestionContentTemplateBase(Grid3DViewModel question)
        {
            Question = question;
            NodeIdProvider = CreateIdProvider(question);
            AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);

            IsAnswerButtonsEnabled = Question.Questions.FirstOrDefault(innerQuestion => ((MultiViewModel)innerQuestion).AnswerButtons) != null;
            IsImagesInAnswersEnabled = Question.Answers.Any(answer => answer.ImagesSettings != null);
        }
        
        protected static bool IsSelected(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            return ((MultiViewModel)question).Values.Contains(answer.Code);
        }
        
        protected string OtherValue(Grid3DViewModel question, AnswerViewModel answer)
        {
            if (!question.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            return question.OtherValues[answer.Code].Encode();            
        }
        
        protected string OtherValue(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            var multiQuestion = (MultiViewModel)question;

            if (!multiQuestion.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            return multiQuestion.OtherValues[answer.Code].Encode();            
        }
        
        protected string RenderImageControl(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            var template = new ImageControlTemplate(CreateIdProvider(question).AnswerControlId(answer),
                                                    answer.ImagesSettings,
                                                    answer.Text,
                                                    IsSelected(question, answer),
                                                    false,
                                                    "checkbox",
                                                    "0",
                                                    Question.AriaReadOnly(),
                                                    question.Text.Encode() + " " + answer.Text.Encode());

            return template.Render();
        }
        
        protected string GetAnswerStyleAttr(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            return IsSelected(question, answer) && !String.IsNullOrEmpty(answer.BackgroundColor) ? $"style=\"background-color:{answer.BackgroundColor}; border-color:{answer.BackgroundColor}\"" : "";
        }
    }
}
