#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.MultiGrid
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using CfR = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;

    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 2 "DesktopMultiGridQuestionContentTemplate.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DesktopMultiGridQuestionContentTemplate : MultiGridQuestionContentTemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
    {
public DesktopMultiGridQuestionContentTemplate(CfR.ViewModels.Grid3DViewModel question) :
                base(question)
        {
        }

        /// <summary>
        /// Render template based on view model
        /// </summary>
        /// <returns>HTML for control</returns>
        public string Render()
        {
            return TransformText();
        }

        private bool IsFirst(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.QuestionWithAnswersViewModel innerQuestion)
        {
            return innerQuestion.QuestionId == Question.Questions.First().QuestionId;
        }

        protected override CfR.Templates.Helpers.INodeIdProvider CreateIdProvider(CfR.ViewModels.QuestionViewModel question)
        {
            return new CfR.Templates.Helpers.DesktopNodeIdProvider(new CfR.Templates.Helpers.NodeIdProvider(question));
        }

        public override string TransformText()
        {
            #line 14 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\r\n");


#line default
#line hidden
#line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var isAnswerButtons = IsAnswerButtonsEnabled ? "cf-desktop-multi-grid--answer-buttons" : "";

#line default
#line hidden

#line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("<div class=\"cf-desktop-multi-grid ");

#line default
#line hidden
            #line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-desktop-multi-grid")));

#line default
#line hidden

#line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(ToStringHelper.ToStringWithCulture(isAnswerButtons));

#line default
#line hidden

#line 16 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n\r\n    <table class=\"cf-table-layout ");

#line default
#line hidden
            #line 18 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-table-layout")));

#line default
#line hidden

#line 18 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n        ");

#line default
#line hidden
            #line 19 "DesktopMultiGridQuestionContentTemplate.cshtml"
 if (!IsAnswerButtonsEnabled && !IsImagesInAnswersEnabled) {

#line default
#line hidden

#line 19 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("        <thead class=\"cf-table-layout__head\">\r\n            <tr class=\"" +
"cf-table-layout__row cf-table-layout__row--head\">\r\n                <td class" +
"=\"cf-table-layout__cell cf-table-layout__cell--empty\"></td>\r\n\r\n                " +
"");

#line default
#line hidden

#line 25 "DesktopMultiGridQuestionContentTemplate.cshtml"
            foreach (var answer in Question.Answers) {

#line default
#line hidden

#line 25 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--column-h" +
"ead cf-desktop-multi-grid__cell\">\n                    <div class=\"cf-table-layo" +
"ut-cell cf-table-layout-cell--column-head cf-desktop-multi-grid__cell-element\"" +
">\n                        <div class=\"cf-table-layout-cell__content\">\n          " +
"                  ");

#line default
#line hidden

#line 30 "DesktopMultiGridQuestionContentTemplate.cshtml"
                         if(answer.IsOther) {

#line default
#line hidden

#line 30 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <input id=\"");

#line default
#line hidden
            #line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
                   Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));

#line default
#line hidden

#line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" type=\"text\" class=\"cf-text-box ");

#line default
#line hidden
            #line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                               Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));

#line default
#line hidden

#line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" cf-desktop-multi-grid__answer-other\" value=\"");

#line default
#line hidden
            #line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                            Write(ToStringHelper.ToStringWithCulture(OtherValue(Question, answer)));

#line default
#line hidden

#line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" placeholder=\"");

#line default
#line hidden
            #line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                           Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

#line default
#line hidden

#line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" ");

#line default
#line hidden
            #line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                       Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));

#line default
#line hidden

#line 31 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" />\r\n                            ");

#line default
#line hidden

#line 32 "DesktopMultiGridQuestionContentTemplate.cshtml"
                        } else {

#line default
#line hidden

#line 32 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <div id=\"");

#line default
#line hidden
            #line 33 "DesktopMultiGridQuestionContentTemplate.cshtml"
                   Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));

#line default
#line hidden

#line 33 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" class=\"cf-desktop-multi-grid__answer-text\">");

#line default
#line hidden
            #line 33 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                        Write(ToStringHelper.ToStringWithCulture(answer.Text));

#line default
#line hidden

#line 33 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("</div>\r\n                            ");

#line default
#line hidden

#line 34 "DesktopMultiGridQuestionContentTemplate.cshtml"
                        }

#line default
#line hidden

#line 34 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                        </div>\r\n                    </div>\r\n                </" +
"th>\r\n                ");

#line default
#line hidden

#line 38 "DesktopMultiGridQuestionContentTemplate.cshtml"
            }

#line default
#line hidden

#line 38 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("            </tr>\r\n            <tr class=\"cf-table-layout__head-spacer\"" +
" />\r\n        </thead>\r\n        ");

#line default
#line hidden

#line 42 "DesktopMultiGridQuestionContentTemplate.cshtml"
 }

#line default
#line hidden

#line 42 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\r\n        <tbody class=\"cf-table-layout__body\">\r\n        ");

#line default
#line hidden

#line 44 "DesktopMultiGridQuestionContentTemplate.cshtml"
        foreach(var question in Question.Questions) {

#line default
#line hidden

#line 44 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" \r\n            ");

#line default
#line hidden

#line 45 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var isFirstQuestion = IsFirst(question) ? "cf-table-layout__row--first" : ""; 

#line default
#line hidden

#line 45 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("            ");

#line default
#line hidden

#line 45 "DesktopMultiGridQuestionContentTemplate.cshtml"
       var questionNodeIdProvider = CreateIdProvider(question);
#line default
#line hidden

#line 46 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("            ");

#line default
#line hidden

#line 46 "DesktopMultiGridQuestionContentTemplate.cshtml"
       var questionAccessibilityHelper = new AccessibilityHelper(question, questionNodeIdProvider);
#line default
#line hidden

#line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\r\n            <tr class=\"cf-table-layout__row ");

#line default
#line hidden
            #line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
                              Write(ToStringHelper.ToStringWithCulture(isFirstQuestion));

#line default
#line hidden

#line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" cf-desktop-multi-grid__question cf-desktop-multi-grid-question\" id=\"");

#line default
#line hidden
            #line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                              Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.QuestionId()));

#line default
#line hidden

#line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" role=\"group\" ");

#line default
#line hidden
            #line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                  Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaLabelledByQuestionAttr()));

#line default
#line hidden

#line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaRequiredAttr()));

#line default
#line hidden

#line 47 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(">\n\n                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-hea" +
"d cf-desktop-multi-grid__cell\">\n                    <div class=\"cf-table-layou" +
"t-cell cf-table-layout-cell--row-head cf-desktop-multi-grid__cell-element\">\n " +
"                       <div class=\"cf-table-layout-cell__content\">\n         " +
"                   <div class=\"cf-desktop-multi-grid-question__text\" id=\"");

#line default
#line hidden
            #line 52 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                    Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.QuestionTextId()));

#line default
#line hidden

#line 52 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">");

#line default
#line hidden
            #line 52 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                       Write(ToStringHelper.ToStringWithCulture(question.Text));

#line default
#line hidden

#line 52 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("</div>\r\n                        </div>\r\n                    </div>\r\n         " +
"       </th>\r\n\r\n                ");

#line default
#line hidden

#line 57 "DesktopMultiGridQuestionContentTemplate.cshtml"
                foreach (var answer in Question.Answers) {

#line default
#line hidden

#line 57 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                ");

#line default
#line hidden
            #line 58 "DesktopMultiGridQuestionContentTemplate.cshtml"
                   var exist = IsSelected(question, answer);

#line default
#line hidden

#line 58 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                <td class=\"cf-table-layout__cell cf-desktop-multi-grid__cell\">" +
"\n                    <div class=\"cf-table-layout-cell cf-desktop-multi-grid__" +
"cell-element\">\n                        <div class=\"cf-table-layout-cell__conte" +
"nt\">\n                        \n                        ");

#line default
#line hidden

#line 62 "DesktopMultiGridQuestionContentTemplate.cshtml"
                         if (answer.ImagesSettings != null) {

#line default
#line hidden

#line 62 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("    \r\n                            ");

#line default
#line hidden

#line 62 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedStyle = exist ? "cf-image-answer--selected" : ""; 

#line default
#line hidden

#line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <div class=\"cf-image-answer ");

#line default
#line hidden
            #line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                    Write(ToStringHelper.ToStringWithCulture(selectedStyle));

#line default
#line hidden

#line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                  Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

#line default
#line hidden

#line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" id=\"");

#line default
#line hidden
            #line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                      Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerId(answer)));

#line default
#line hidden

#line 63 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n                                <div class=\"cf-image-answer__control\">\r\n  " +
"                                  ");

#line default
#line hidden
            #line 65 "DesktopMultiGridQuestionContentTemplate.cshtml"
                               Write(ToStringHelper.ToStringWithCulture(RenderImageControl(question,answer)));

#line default
#line hidden

#line 65 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\r\n                                </div>\r\n                            </div>" +
"\r\n    \r\n                            ");

#line default
#line hidden

#line 68 "DesktopMultiGridQuestionContentTemplate.cshtml"
                        } else if (IsAnswerButtonsEnabled) {

#line default
#line hidden

#line 68 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("    \r\n                            ");

#line default
#line hidden

#line 68 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedStyle = exist ? "cf-button-answer--selected" : ""; 

#line default
#line hidden

#line 69 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 69 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedButtonStyle = exist ? "cf-button--selected" : ""; 

#line default
#line hidden

#line 70 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 70 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var isChecked = exist ? "true" : "false"; 

#line default
#line hidden

#line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <div class=\"cf-button-answer cf-button-answer--in" +
"-table ");

#line default
#line hidden
            #line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                         Write(ToStringHelper.ToStringWithCulture(selectedStyle));

#line default
#line hidden

#line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                       Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

#line default
#line hidden

#line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" id=\"");

#line default
#line hidden
            #line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                               Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerId(answer)));

#line default
#line hidden

#line 71 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n                                ");

#line default
#line hidden

#line 72 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var roleAttr = answer.IsExclusive ? "radio" : "checkbox"; 

#line default
#line hidden

#line 73 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("    \r\n    \r\n                                <div id=\"");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                   Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerControlId(answer)));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" class=\"cf-button ");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                  Write(ToStringHelper.ToStringWithCulture(selectedButtonStyle));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" cf-button-answer__button\" ");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                           Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(question, answer)));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" role=\"");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                          Write(ToStringHelper.ToStringWithCulture(roleAttr));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" aria-checked=\"");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                               Write(ToStringHelper.ToStringWithCulture(isChecked));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" tabindex=\"0\" ");

#line default
#line hidden
            #line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                                               Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaLabelByAnswer(answer)));

#line default
#line hidden

#line 75 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(">\r\n                                    ");

#line default
#line hidden

#line 76 "DesktopMultiGridQuestionContentTemplate.cshtml"
                               if(answer.IsOther) {

#line default
#line hidden

#line 76 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                                    <input type=\"text\" id=\"");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                           Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerOtherId(answer)));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" class=\"cf-text-box ");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                       Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" cf-button-answer__other cf-button-answer__other--inside cf-desktop-multi-gri" +
"d__answer-other\" placeholder=\"");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                                                  Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" value=\"");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                               Write(ToStringHelper.ToStringWithCulture(OtherValue(question, answer)));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" ");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                                                                          Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaLabelByAnswerTextAttr(answer)));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                                                                                                              Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));

#line default
#line hidden

#line 77 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("/>\r\n                                    ");

#line default
#line hidden

#line 78 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                } else {

#line default
#line hidden

#line 78 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                                    <div class=\"cf-button-answer__text\" id=\"");

#line default
#line hidden
            #line 79 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerTextId(answer)));

#line default
#line hidden

#line 79 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">");

#line default
#line hidden
            #line 79 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                Write(ToStringHelper.ToStringWithCulture(answer.Text));

#line default
#line hidden

#line 79 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("</div>\r\n                                    ");

#line default
#line hidden

#line 80 "DesktopMultiGridQuestionContentTemplate.cshtml"
                               }

#line default
#line hidden

#line 80 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                                </div>\r\n                            </div>" +
"\r\n    \r\n                            ");

#line default
#line hidden

#line 83 "DesktopMultiGridQuestionContentTemplate.cshtml"
                           } else if (answer.IsExclusive) {
 
#line default
#line hidden

#line 83 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" \r\n\r\n                            ");

#line default
#line hidden

#line 84 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedStyle = exist ? "cf-radio-answer--selected" : ""; 

#line default
#line hidden

#line 85 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 85 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedRadioStyle = exist ? "cf-radio--selected" : ""; 

#line default
#line hidden

#line 86 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 86 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var isChecked = exist ? "true" : "false"; 

#line default
#line hidden

#line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <div class=\"cf-radio-answer ");

#line default
#line hidden
            #line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                    Write(ToStringHelper.ToStringWithCulture(selectedStyle));

#line default
#line hidden

#line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                  Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

#line default
#line hidden

#line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" id=\"");

#line default
#line hidden
            #line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                      Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerId(answer)));

#line default
#line hidden

#line 87 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n                                <div class=\"cf-radio-answer__control\">\r" +
"\n                                    <div id=\"");

#line default
#line hidden
            #line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
                           Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerControlId(answer)));

#line default
#line hidden

#line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" class=\"cf-radio ");

#line default
#line hidden
            #line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                               Write(ToStringHelper.ToStringWithCulture(selectedRadioStyle));

#line default
#line hidden

#line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" ");

#line default
#line hidden
            #line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                            Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(question, answer)));

#line default
#line hidden

#line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" role=\"radio\" aria-checked=\"");

#line default
#line hidden
            #line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                Write(ToStringHelper.ToStringWithCulture(isChecked));

#line default
#line hidden

#line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" tabindex=\"0\" ");

#line default
#line hidden
            #line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                        Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaLabelByAnswer(answer)));

#line default
#line hidden

#line 89 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("></div>\r\n                                </div>\r\n                            </" +
"div>\r\n\r\n                            ");

#line default
#line hidden

#line 93 "DesktopMultiGridQuestionContentTemplate.cshtml"
                        } else {
#line default
#line hidden
#line 93 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\r\n                            ");

#line default
#line hidden

#line 94 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedStyle = exist ? "cf-checkbox-answer--selected" : ""; 

#line default
#line hidden

#line 95 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 95 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var selectedCheckboxStyle = exist ? "cf-checkbox--selected" : ""; 

#line default
#line hidden

#line 96 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            ");

#line default
#line hidden

#line 96 "DesktopMultiGridQuestionContentTemplate.cshtml"
 var isChecked = exist ? "true" : "false"; 

#line default
#line hidden

#line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                            <div class=\"cf-checkbox-answer ");

#line default
#line hidden
            #line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                    Write(ToStringHelper.ToStringWithCulture(selectedStyle));

#line default
#line hidden

#line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                  Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));

#line default
#line hidden

#line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                       Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

#line default
#line hidden

#line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" id=\"");

#line default
#line hidden
            #line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                             Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerId(answer)));

#line default
#line hidden

#line 97 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\">\r\n                                <div class=\"cf-checkbox-answer__control\">" +
"\r\n                                    <div id=\"");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                           Write(ToStringHelper.ToStringWithCulture(questionNodeIdProvider.AnswerControlId(answer)));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" class=\"cf-checkbox ");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                   Write(ToStringHelper.ToStringWithCulture(selectedCheckboxStyle));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" ");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                            Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(question, answer)));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" role=\"checkbox\" aria-checked=\"");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                 Write(ToStringHelper.ToStringWithCulture(isChecked));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("\" tabindex=\"0\" ");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                         Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write(" ");

#line default
#line hidden
            #line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
                                                                                                                                                                                                           Write(ToStringHelper.ToStringWithCulture(questionAccessibilityHelper.AriaLabelByAnswer(answer)));

#line default
#line hidden

#line 99 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("></div>\r\n                                </div>\r\n                            </" +
"div>\r\n    \r\n                            ");

#line default
#line hidden

#line 102 "DesktopMultiGridQuestionContentTemplate.cshtml"
                        }

#line default
#line hidden

#line 102 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("                        </div>\r\n                    </div>\r\n               " +
" </td>\r\n                ");

#line default
#line hidden

#line 106 "DesktopMultiGridQuestionContentTemplate.cshtml"
                }

#line default
#line hidden

#line 106 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("            </tr>\r\n\r\n            ");

#line default
#line hidden

#line 109 "DesktopMultiGridQuestionContentTemplate.cshtml"
        }

#line default
#line hidden

#line 109 "DesktopMultiGridQuestionContentTemplate.cshtml"
Write("        </tbody>\r\n    </table>\r\n\r\n</div>");

#line default
#line hidden
            return GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
