using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.HorizontalRatingGrid
{
	[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	internal class DesktopHorizontalRatingGridQuestionContentTemplate : HorizontalRatingGridQuestionContentTemplateBase, IHtmlTemplate
	{
		private readonly GridTable _table;

        public DesktopHorizontalRatingGridQuestionContentTemplate(GridRatingViewModel question) 
            : base(question, new DesktopNodeIdProvider(new NodeIdProvider(question)))
        {
			_table = new TableLayoutViewModelBuilder(question).Build();
        }

		public string Render() => TransformText();

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-desktop-hrs-grid ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-desktop-hrs-grid")));
			Write("\">\r\n\r\n    <table class=\"cf-table-layout ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-table-layout")));
			Write(" cf-desktop-hrs-grid__table\">\r\n        ");
if (Question.HasLabelPanel) { 
			Write("        <thead class=\"cf-table-layout__head\">\n            <tr class=\"cf-table-layout__row\">\n                <td class=\"cf-table-layout__cell cf-table-layout__cell--empty\"></td>\n                <th class=\"cf-table-layout__cell cf-desktop-hrs-grid__label-panel-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--stretch cf-desktop-hrs-grid__label-panel-cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            <div class=\"cf-label-panel ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
			Write(" cf-desktop-hrs-grid__label-panel\">\r\n                                <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
			Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
			Write("</span>\r\n                                <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
			Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
			Write("</span>\n                            </div>\n                        </div>\n                    </div>\n                </th>\n            </tr>\n            <tr class=\"cf-table-layout__head-spacer cf-desktop-hrs-grid__head-spacer\" />\n        </thead>\n        ");
 } 
			Write("\r\n        ");
 foreach (GridRowGroup rowGroup in _table.RowGroups) { 
			Write(" \r\n        \r\n        ");
 if (rowGroup.AnswerGroup != null) { 
			Write("        <tbody class=\"cf-table-layout__body cf-table-layout__row-group\">\r\n            <tr class=\"cf-table-layout__row cf-table-layout__row-group-start\">\r\n                <th colspan=\"");
			Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
			Write("\" class=\"cf-table-layout__row-group-head\"><div class=\"cf-table-layout__row-group-title\">");
			Write(ToStringHelper.ToStringWithCulture(rowGroup.AnswerGroup.Title));
			Write("</div></th>\r\n            </tr>\r\n        ");
 } else { 
			Write("        <tbody class=\"cf-table-layout__body\">\r\n        ");
 } 
			Write("\r\n            ");
 foreach (GridRow row in rowGroup.Rows) { 
			Write(" \r\n            ");
 AnswerViewModel answer = row.Answer; 
			Write("            ");
 string inGroupClass = row.InAnswerGroup ? "cf-table-layout__row--in-group" : ""; 
			Write("            ");
 string firstClass = row.IsFirst ? "cf-table-layout__row--first" : ""; 
			Write("            ");
 string firstInGroupClass = row.InAnswerGroup && row.IsFirstInGroup ? "cf-table-layout__row--first-in-group" : ""; 
			Write("            ");
 string lastInGroupClass = row.InAnswerGroup && row.IsLastInGroup ? "cf-table-layout__row--last-in-group" : ""; 
			Write("\r\n            <tr class=\"cf-table-layout__row cf-desktop-hrs-grid__answer ");
			Write(ToStringHelper.ToStringWithCulture(firstClass));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(inGroupClass));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(firstInGroupClass));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(lastInGroupClass));
			Write("\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(row.Answer)));
			Write("\" role=\"radiogroup\" ");
			Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(row.Answer)));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
			Write(">\n\n                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head cf-desktop-hrs-grid__answer-text-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--row-head\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            ");
 if (row.Answer.IsOther) { 
			Write("                                <input id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(row.Answer)));
			Write("\" type=\"text\" class=\"cf-text-box ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
			Write(" cf-desktop-hrs-grid__answer-other\" value=\"");
			Write(ToStringHelper.ToStringWithCulture(OtherValue(row.Answer)));
			Write("\" placeholder=\"");
			Write(ToStringHelper.ToStringWithCulture(row.Answer.Text.Encode()));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
			Write(" />\r\n                            ");
 } else { 
			Write("                                <div class=\"cf-desktop-hrs-grid__answer-text\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(row.Answer)));
			Write("\">");
			Write(ToStringHelper.ToStringWithCulture(row.Answer.Text));
			Write("</div>\r\n                            ");
 } 
			Write("                        </div>\n                    </div>\n                </th>\n\n                <td class=\"cf-table-layout__cell cf-desktop-hrs-grid__answer-rating-scale-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--stretch cf-desktop-hrs-grid__answer-rating-scale-cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            <div class=\"cf-horizontal-rating-scale ");
			Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-horizontal-rating-scale")));
			Write(" cf-desktop-hrs-grid__answer-scale\">\r\n                                ");
 foreach (string scaleCode in Question.ScaleItems) { 
			Write("                                ");
 AnswerViewModel scale = Question.GetScale(scaleCode); 
			Write("                                ");
 string selectedClass = IsSelected(answer, scale) ? "cf-horizontal-rating-item--selected" : ""; 
			Write("                                ");
 string checkedValue = IsSelected(answer, scale) ? "true" : "false"; 
			Write("                                <div class=\"cf-horizontal-rating-scale__item cf-desktop-hrs-grid__answer-rating-item \" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(row.Answer, scale)));
			Write("\">\r\n                                    <div class=\"cf-horizontal-rating-item ");
			Write(ToStringHelper.ToStringWithCulture(selectedClass));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
			Write("\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.ScaleControlId(row.Answer, scale)));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale)));
			Write(" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
			Write("\" role=\"radio\" aria-checked=\"");
			Write(ToStringHelper.ToStringWithCulture(checkedValue));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
			Write(">");
			Write(ToStringHelper.ToStringWithCulture(scale.Text));
			Write("</div>\r\n                                </div>\r\n                                ");
 } 
			Write("                            </div>\r\n                       </div>\r\n                    </div>\r\n                </td>\r\n\r\n                ");
 if (ExcludeNonScored) { 
			Write("                <td class=\"cf-table-layout__cell cf-desktop-hrs-grid__non-scored-scale-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--stretch cf-desktop-hrs-grid__non-scored-scale-cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            <div class=\"cf-non-scored-rating-scale cf-desktop-hrs-grid__answer-non-scored-scale\">\n                                ");
 foreach (string scaleCode in Question.NonScaleItems) { 
			Write("                                ");
 AnswerViewModel scale = Question.GetScale(scaleCode); 
			Write("                                ");
 string selectedClass = IsSelected(answer, scale) ? "cf-non-scored-rating-item--selected" : ""; 
			Write("                                ");
 string checkedValue = IsSelected(answer, scale) ? "true" : "false"; 
			Write("                                <div class=\"cf-non-scored-rating-scale__item cf-desktop-hrs-grid__answer-non-scored-item\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(row.Answer, scale)));
			Write("\">\r\n                                    <div class=\"cf-non-scored-rating-item ");
			Write(ToStringHelper.ToStringWithCulture(selectedClass));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
			Write("\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.ScaleControlId(answer, scale)));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale)));
			Write(" tabindex=\"");
			Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
			Write("\" role=\"radio\" aria-checked=\"");
			Write(ToStringHelper.ToStringWithCulture(checkedValue));
			Write("\" ");
			Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
			Write(">");
			Write(ToStringHelper.ToStringWithCulture(scale.Text));
			Write("</div>\r\n                                </div>\r\n                                ");
 } 
			Write("                            </div>\r\n                        </div>\r\n                    </div>\r\n                </td>\r\n                ");
 } 
			Write("\r\n                ");
 if (Question.AnswersHaveRightText) { 
			Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head  cf-desktop-hrs-grid__answer-text-cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--row-head\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            <div class=\"cf-desktop-hrs-grid__answer-right-text\" id=\"");
			Write(ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(row.Answer)));
			Write("\">");
			Write(ToStringHelper.ToStringWithCulture(row.Answer.RightText));
			Write("</div>\r\n                        </div>\r\n                    </div>\r\n                </th>\r\n                ");
 } 
			Write("\r\n            </tr>\r\n\r\n            ");
 } 
			Write("\r\n            ");
 if (rowGroup.AnswerGroup != null) { 
			Write("            <tr class=\"cf-table-layout__row cf-table-layout__row-group-end\">\r\n                <td colspan=\"");
			Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
			Write("\" class=\"cf-table-layout__cell\"></td>\r\n            </tr>\r\n            ");
 } 
			Write("            \r\n        </tbody>\r\n        ");
 } 
			Write("    </table>\r\n\r\n</div>\r\n");
			return this.GenerationEnvironment.ToString();
		}
	}
}
