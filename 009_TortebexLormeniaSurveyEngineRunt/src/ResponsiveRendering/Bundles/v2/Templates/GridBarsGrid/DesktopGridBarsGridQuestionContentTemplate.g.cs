namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.GridBarsGrid
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

    /// <summary>
    /// Class to produce HTML for desktop grid bars grid question content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    #line 1 "DesktopGridBarsGridQuestionContentTemplate.tt"
    internal class DesktopGridBarsGridQuestionContentTemplate : GridBarsGridQuestionContentTemplateBase, IHtmlTemplate

    #line default
    #line hidden
    {
        private readonly GridTable _table;

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopGridBarsGridQuestionContentTemplate" /> class.
        /// </summary>
        /// <param name="question">View model of the question.</param>
        public DesktopGridBarsGridQuestionContentTemplate(GridRatingViewModel question)
            : base(question, new DesktopNodeIdProvider(new NodeIdProvider(question)))
        {
            _table = new TableLayoutViewModelBuilder(question).Build();
        }

        #endregion

        /// <summary>
        /// Produces HTML for desktop grid bars grid question content.
        /// </summary>
        /// <returns>Desktop grid bars grid question content HTML.</returns>
        public string Render()
        {
            return TransformText();
        }

        /// <summary>
        /// Generates the transformed text.
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-desktop-gb-grid ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-desktop-gb-grid")));
            this.Write("\">\r\n\r\n    <table class=\"cf-table-layout ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-table-layout")));
            this.Write(" cf-desktop-gb-grid__table\">\r\n        <thead class=\"cf-table-layout__head\">\r\n" +
                    "            ");
            if (Question.HasLabelPanel) { 
            this.Write("            <tr class=\"cf-table-layout__row\">\n                <td class=\"cf-table-" +
                    "layout__cell cf-table-layout__cell--empty\"></td>\n                <th class=\"cf-tab" +
                    "le-layout__cell cf-desktop-gb-grid__label-panel-cell\">\n                    <div " +
                    "class=\"cf-table-layout-cell cf-table-layout-cell--stretch cf-desktop-gb-grid__lab" +
                    "el-panel-cell-element\">\n                        <div class=\"cf-table-layout-cell__" +
                    "content\">\n                            <div class=\"cf-label-panel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
            this.Write(" cf-desktop-gb-grid__label-panel\">\r\n                                <span class=\"cf-l" +
                    "abel-panel__label cf-label-panel__label--min\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
            this.Write("</span>\r\n                                <span class=\"cf-label-panel__label cf-label-panel" +
                    "__label--max\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            this.Write("</span>\r\n                            </div>\r\n                        </div>\r\n           " +
                    "         </div>\r\n                </th>\r\n            </tr>\r\n            ");
            }
            this.Write("            <tr class=\"cf-table-layout__row\">\n                <td class=\"cf-tab" +
                    "le-layout__cell cf-table-layout__cell--empty\"></td>\n                <td class=\"cf" +
                    "-table-layout__cell cf-desktop-gb-grid__scale-texts-cell\">\n                    " +
                    "<div class=\"cf-table-layout-cell cf-table-layout-cell--stretch cf-desktop-gb-grid_" +
                    "_scale-texts-cell-element\">\n                        <div class=\"cf-table-layout-ce" +
                    "ll__content\">\n                            <div class=\"cf-grid-bars-scale-texts-pan" +
                    "el cf-desktop-gb-grid__scale-texts-panel\">\n                                ");
            
            #line 42 "DesktopGridBarsGridQuestionContentTemplate.tt"

                                foreach (var scaleItem in Question.ScaleItems) {
                                    this.Write(" \r\n                                ");
                                    var scale = Question.GetScale(scaleItem);
                                
            
            #line default
            #line hidden
            this.Write("                                <div class=\"cf-grid-bars-scale-texts-panel__item\" id=\"" +
                    "");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleTextId(scale)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
            this.Write("</div>\r\n                                ");
            
            #line 45 "DesktopGridBarsGridQuestionContentTemplate.tt"

                                }
                                
            
            #line default
            #line hidden
            this.Write("                            </div>\r\n                        </div>\r\n                    <" +
                    "/div>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"cf-tabl" +
                    "e-layout__head-spacer cf-desktop-gb-grid__head-spacer\" />\r\n        </thead>\r\n\r" +
                    "\n        ");
            
            #line 57 "DesktopGridBarsGridQuestionContentTemplate.tt"

            foreach (var rowGroup in _table.RowGroups) {

            
            #line default
            #line hidden
            this.Write(" \r\n        \r\n        ");
            
            #line 59 "DesktopGridBarsGridQuestionContentTemplate.tt"
if (rowGroup.AnswerGroup != null)
            { 
            
            #line default
            #line hidden
            this.Write("        <tbody class=\"cf-table-layout__body cf-table-layout__row-group\">\r\n         " +
                    "   <tr class=\"cf-table-layout__row cf-table-layout__row-group-start\">\r\n          " +
                    "      <th colspan=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture( _table.ColumnsCount));
            this.Write("\" class=\"cf-table-layout__row-group-head\"><div class=\"cf-table-layout__row-group" +
                    "-title\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(rowGroup.AnswerGroup.Title));
            this.Write("</div></th>\r\n            </tr>\r\n        ");
            
            #line 63 "DesktopGridBarsGridQuestionContentTemplate.tt"
} else {
            
            #line default
            #line hidden
            this.Write("        <tbody class=\"cf-table-layout__body\">\r\n        ");
            
            #line 65 "DesktopGridBarsGridQuestionContentTemplate.tt"
}
            
            #line default
            #line hidden
            this.Write("\r\n            ");
            
            #line 67 "DesktopGridBarsGridQuestionContentTemplate.tt"
 foreach (var row in rowGroup.Rows) { 
            
            #line default
            #line hidden
            this.Write(" \r\n            ");
            
            #line 68 "DesktopGridBarsGridQuestionContentTemplate.tt"
            var answer = row.Answer;
            
            #line default
            #line hidden
            this.Write("            ");

            var cssInGroup = row.InAnswerGroup ? "cf-table-layout__row--in-group" : "";
            
            #line default
            #line hidden
            this.Write("            ");

            var cssFirst = row.IsFirst ? "cf-table-layout__row--first" : "";
            
            #line default
            #line hidden
            this.Write("            ");

            var cssFirstInGroup = (row.InAnswerGroup && row.IsFirstInGroup) ? "cf-table-layout__row--first-in-group" : "";
            
            #line default
            #line hidden
            this.Write("            ");

            var cssLastInGroup = (row.InAnswerGroup && row.IsLastInGroup) ? "cf-table-layout__row--last-in-group" : "";
            
            #line default
            #line hidden
            this.Write("\r\n            <tr class=\"cf-table-layout__row cf-desktop-gb-grid__answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(cssFirst));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(cssInGroup));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(cssFirstInGroup));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(cssLastInGroup));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(row.Answer)));
            this.Write("\" role=\"radiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(row.Answer)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            this.Write(">\n\n                <th class=\"cf-table-layout__cell cf-table-layout__cell--ro" +
                    "w-head cf-desktop-gb-grid__answer-text-cell\">\n                    <div class=\"cf" +
                    "-table-layout-cell cf-table-layout-cell--row-head\">\n                        <div " +
                    "class=\"cf-table-layout-cell__content\">\n                        ");
            
            #line 77 "DesktopGridBarsGridQuestionContentTemplate.tt"
 if (row.Answer.IsOther) { 
            
            #line default
            #line hidden
            this.Write("                            <input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(row.Answer)));
            this.Write("\" type=\"text\" class=\"cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write(" cf-desktop-gb-grid__answer-other\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(row.Answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n                        ");
            
            #line 78 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                            <div class=\"cf-desktop-gb-grid__answer-text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerTextId(row.Answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.Text));
            this.Write("</div>\r\n                        ");
            
            #line 79 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                        </div>\n                    </div>\n                </th>" +
                    "\n\n                <td class=\"cf-table-layout__cell cf-desktop-gb-grid__answer-rating" +
                    "-scale-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-c" +
                    "ell--stretch cf-desktop-gb-grid__answer-rating-scale-cell-element\">\n                " +
                    "        <div class=\"cf-table-layout-cell__content\">\n                            <di" +
                    "v class=\"cf-grid-bars-scale ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-bars-scale")));
            this.Write(" cf-desktop-gb-grid__answer-rating-scale\">\r\n                                ");
            
            #line 99 "DesktopGridBarsGridQuestionContentTemplate.tt"
 foreach (var scaleItem in Question.ScaleItems) { 
            
            #line default
            #line hidden
            this.Write("                                ");
            
            #line 100 "DesktopGridBarsGridQuestionContentTemplate.tt"
 var scale = Question.GetScale(scaleItem); 
            
            #line default
            #line hidden
            this.Write("                                ");

                                var isSelectedCss = IsSelected(answer, scale) ? "cf-grid-bars-item--selected" : "";
                                this.Write("                                ");
                                var isChecked = IsChecked(answer, scale) ? "true" : "false";
                                
            
            #line default
            #line hidden
            this.Write("                                <div class=\"cf-grid-bars-scale__item cf-desktop-gb-grid__" +
                    "answer-rating-item\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(answer, scale)));
            this.Write("\">\r\n                                    <div class=\"cf-grid-bars-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelectedCss));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(row.Answer, scale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale, true)));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isChecked));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            this.Write("></div>\r\n                                </div>\r\n                                ");
            
            #line 108 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                            </div>\r\n                        </div>\r\n                " +
                    "    </div>\r\n                </td>\r\n\r\n                ");
            
            #line 113 "DesktopGridBarsGridQuestionContentTemplate.tt"
 if (ExcludeNonScored) { 
            
            #line default
            #line hidden
            this.Write("                <td class=\"cf-table-layout__cell cf-desktop-gb-grid__non-scored-" +
                    "scale-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout" +
                    "-cell--stretch cf-desktop-gb-grid__non-scored-scale-cell-element\">\n                " +
                    "        <div class=\"cf-table-layout-cell__content\">\n                            <di" +
                    "v class=\"cf-non-scored-rating-scale cf-desktop-gb-grid__answer-non-scored-scale\">" +
                    "\n                                ");
            
            #line 126 "DesktopGridBarsGridQuestionContentTemplate.tt"
 foreach (var scaleItem in Question.NonScaleItems) { 
            
            #line default
            #line hidden
            this.Write("                                ");
            
            #line 127 "DesktopGridBarsGridQuestionContentTemplate.tt"
 var scale = Question.GetScale(scaleItem); 
            
            #line default
            #line hidden
            this.Write("                                ");

                                var isSelectedCss = IsChecked(answer, scale) ? "cf-non-scored-rating-item--selected" : "";
                                this.Write("                                ");
                                var isChecked = IsChecked(answer, scale) ? "true" : "false";
                                
            
            #line default
            #line hidden
            this.Write("                                <div class=\"cf-desktop-gb-grid__answer-non-scored-" +
                    "item cf-non-scored-rating-scale__item\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(answer, scale)));
            this.Write("\">\r\n                                    <div class=\"cf-non-scored-rating-item" +
                    " ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelectedCss));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(answer, scale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale, false)));
            this.Write(" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isChecked));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
            this.Write("</div>\r\n                                </div>\r\n                                ");
            
            #line 135 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                            </div>\r\n                        </div>\r\n                " +
                    "    </div>\r\n                </td>\r\n                ");
            
            #line 139 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n                ");
            
            #line 141 "DesktopGridBarsGridQuestionContentTemplate.tt"
 if (Question.AnswersHaveRightText) { 
            
            #line default
            #line hidden
            this.Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head cf-" +
                    "desktop-gb-grid__answer-text-cell\">\n                    <div class=\"cf-table-layo" +
                    "ut-cell cf-table-layout-cell--row-head\">\n                        <div class=\"cf-" +
                    "table-layout-cell__content\">\n                           <div class=\"cf-desktop" +
                    "-gb-grid__answer-right-text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(row.Answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(row.Answer.RightText));
            this.Write("</div>\r\n                        </div>\r\n                    </div>\r\n             " +
                    "   </th>\r\n                ");
            
            #line 150 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n            </tr>\r\n\r\n            ");
            
            #line 153 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n            ");
            
            #line 155 "DesktopGridBarsGridQuestionContentTemplate.tt"
if (rowGroup.AnswerGroup != null)
            { 
            
            #line default
            #line hidden
            this.Write("            <tr class=\"cf-table-layout__row cf-table-layout__row-group-end\">\r\n     " +
                    "           <td colspan=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture( _table.ColumnsCount));
            this.Write("\" class=\"cf-table-layout__cell\"></td>\r\n            </tr>\r\n            ");
            
            #line 157 "DesktopGridBarsGridQuestionContentTemplate.tt"
} 
            
            #line default
            #line hidden
            this.Write("            \r\n        </tbody>\r\n        ");
            
            #line 160 "DesktopGridBarsGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    </table>\r\n\r\n</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }

    #line default
    #line hidden
}
