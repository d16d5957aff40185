namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using ViewModelExtensions = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DesktopGridQuestionContentTemplate : GridQuestionContentTemplateBase, IHtmlTemplate
    {
        private readonly GridTable _table;

        public DesktopGridQuestionContentTemplate(GridViewModel question)
            : base(question, new DesktopNodeIdProvider(new NodeIdProvider(question)))
        {
            _table = new TableLayoutViewModelBuilder(question).Build();
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            void renderScaleHeaderRow(GridTable table, string headerModifier, bool isInGroup)
            {
                Write("    ");
                var inGroupClass = isInGroup ? "cf-table-layout__row--in-group" : "";
                Write("\r\n    ");
                if (table.Header.SecondRow.Count > 0)
                {
                    Write("        <tr class=\"cf-table-layout__row cf-table-layout__row--");
                    Write(ToStringHelper.ToStringWithCulture(headerModifier));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(inGroupClass));
                    Write("\">\r\n        ");
                    foreach (GridHeaderCell<AnswerViewModel> headerCell in table.Header.SecondRow)
                    {
                        Write("            ");
                        if (headerCell.Model == null)
                        {
                            Write(" \r\n                <td class=\"cf-table-layout__cell cf-table-layout__cell--empty cf-desktop-grid__cell\"></td>\r\n            ");
                        }
                        else
                        {
                            Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--column-head cf-desktop-grid__cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--column-head  cf-desktop-grid__cell-element\">\n                        <div class=\"cf-table-layout-cell__content cf-desktop-grid__scale-text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleTextId(headerCell.Model)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(headerCell.Model.Text));
                            Write("</div>\r\n                    </div>\r\n                </th>\r\n            ");
                        }
                        Write("        ");
                    }
                    Write("        </tr>\r\n    ");
                }
            }

            Write("\r\n");
            Write("\r\n");
            var answerButtonsClass = Question.AnswerButtons ? "cf-desktop-grid--answer-buttons" : "";
            Write("<div class=\"cf-desktop-grid ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-desktop-grid")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(answerButtonsClass));
            Write("\">\r\n\r\n    <table class=\"cf-table-layout ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-table-layout")));
            Write("\">\r\n        ");

            if (_table.Header != null)
            {
                Write("        <thead class=\"cf-table-layout__head\">\r\n            ");
                if (_table.Header.FirstRow.Count > 0)
                {
                    Write("                <tr class=\"cf-table-layout__row\">\r\n                    ");
                    foreach (GridHeaderCell<AnswerGroupViewModel> groupCell in _table.Header.FirstRow)
                    {
                        Write("                        ");
                        if (groupCell.Model == null)
                        {
                            Write(" \r\n                            <td class=\"cf-table-layout__cell cf-table-layout__cell--empty\"></td>\r\n                        ");
                        }
                        else
                        {
                            Write("                            <th class=\"cf-table-layout__cell cf-table-layout__cell--column-group cf-desktop-grid__cell\" colspan=\"");
                            Write(ToStringHelper.ToStringWithCulture(groupCell.ColumnSpan));
                            Write("\">\r\n                                <div class=\"cf-table-layout-cell cf-table-layout-cell--column-group cf-desktop-grid__cell-element\">\r\n                                    <div class=\"cf-table-layout-cell__content cf-desktop-grid__scale-group-text\">");
                            Write(ToStringHelper.ToStringWithCulture(groupCell.Model.Title));
                            Write("</div>\r\n                                </div>\r\n                            </th>\r\n                        ");
                        }
                        Write("                    ");
                    }
                    Write("                </tr>\r\n            ");
                }
                Write("\r\n            ");
                renderScaleHeaderRow(_table, "head", false);
                Write("\r\n            ");
                if (_table.Header.FirstRow.Count > 0 || _table.Header.SecondRow.Count > 0)
                {
                    Write("            <tr class=\"cf-table-layout__head-spacer cf-desktop-grid__head-spacer\" />\r\n            ");
                }
                Write("        </thead>\r\n        ");
            }

            Write("\r\n        ");
            var rowIndex = 0;
            Write("\r\n        ");

            foreach (GridRowGroup rowGroup in _table.RowGroups)
            {
                Write("\r\n        ");
                if (rowGroup.AnswerGroup != null)
                {
                    Write("        <tbody class=\"cf-table-layout__body cf-table-layout__row-group\">\r\n            <tr class=\"cf-table-layout__row cf-table-layout__row-group-start\">\r\n                <th colspan=\"");
                    Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
                    Write("\" class=\"cf-table-layout__row-group-head\"><div class=\"cf-table-layout__row-group-title\">");
                    Write(ToStringHelper.ToStringWithCulture(rowGroup.AnswerGroup.Title));
                    Write("</div></th>\r\n            </tr>\r\n        ");
                }
                else
                {
                    Write("        <tbody class=\"cf-table-layout__body\">\r\n        ");
                }
                Write("\r\n            ");

                foreach (GridRow row in rowGroup.Rows)
                {
                    Write("            ");
                    var repeatHeader = Question.RepeatHeaders && rowIndex % Question.RepeatHeadersFrequency == 0 && rowIndex > 0;
                    Write("            ");
                    var inGroupClass = row.InAnswerGroup ? "cf-table-layout__row--in-group" : "";
                    Write("            ");
                    var firstClass = row.IsFirst ? "cf-table-layout__row--first" : "";
                    Write("            ");
                    var firstInGroupClass = row.IsFirstInGroup && !repeatHeader ? "cf-table-layout__row--first-in-group" : "";
                    Write("            ");
                    var lastInGroupClass = row.IsLastInGroup ? "cf-table-layout__row--last-in-group" : "";
                    Write("\r\n            ");

                    if (repeatHeader)
                    {
                        Write("                ");
                        var spacerFirstInGroupClass = row.IsFirstInGroup ? "cf-table-layout__row--first-in-group" : "";
                        Write("                <tr class=\"cf-table-layout__row cf-table-layout__head-spacer cf-desktop-grid__head-spacer ");
                        Write(ToStringHelper.ToStringWithCulture(inGroupClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(spacerFirstInGroupClass));
                        Write("\">\r\n                    <td colspan=\"");
                        Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
                        Write("\" class=\"cf-table-layout__cell \"></td>\r\n                </tr>\r\n                ");
                        renderScaleHeaderRow(_table, "repeat-head", row.InAnswerGroup);
                        Write("                <tr class=\"cf-table-layout__row cf-table-layout__head-spacer cf-desktop-grid__head-spacer ");
                        Write(ToStringHelper.ToStringWithCulture(inGroupClass));
                        Write("\">\r\n                    <td colspan=\"");
                        Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
                        Write("\" class=\"cf-table-layout__cell \"></td>\r\n                </tr>\r\n            ");
                    }

                    Write("\r\n            <tr class=\"cf-table-layout__row cf-desktop-grid__answer ");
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
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(row.Answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
                    Write(">\n\n                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head cf-desktop-grid__cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--row-head cf-desktop-grid__cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                        ");

                    if (row.Answer.IsOther)
                    {
                        Write("                            <input id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(row.Answer)));
                        Write("\" type=\"text\" class=\"cf-text-box cf-desktop-grid__answer-other ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                        Write(" \" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherValue(row.Answer)));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.Text.Encode()));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                        Write(" />\r\n                        ");
                    }
                    else
                    {
                        Write("                            <div class=\"cf-desktop-grid__answer-text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(row.Answer)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.Text));
                        Write("</div>\r\n                        ");
                    }
                    Write("                        </div>\r\n                    </div>\r\n                </th>\r\n\r\n                ");

                    foreach (AnswerViewModel scale in Question.Scales)
                    {
                        Write("                <td class=\"cf-table-layout__cell cf-desktop-grid__cell\">\n                    <div class=\"cf-table-layout-cell cf-desktop-grid__cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            ");
                        if (scale.ImagesSettings != null)
                        {
                            Write("\r\n                            ");
                            var imageSelectedClass = IsSelected(row.Answer, scale) ? "cf-image-answer--selected" : "";
                            Write("                            <div class=\"cf-image-answer ");
                            Write(ToStringHelper.ToStringWithCulture(imageSelectedClass));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                            Write("\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(row.Answer, scale)));
                            Write("\">\r\n                                <div class=\"cf-image-answer__control\">\r\n                                    ");
                            Write(ToStringHelper.ToStringWithCulture(RenderImageControl(row.Answer, scale)));
                            Write("\r\n                                </div>\r\n                            </div>\r\n\r\n                            ");
                        }
                        else if (Question.AnswerButtons)
                        {
                            Write("\r\n                            ");
                            var buttonAnswerSelectedClass = IsSelected(row.Answer, scale) ? "cf-button-answer--selected" : "";
                            Write("                            ");
                            var buttonSelectedClass = IsSelected(row.Answer, scale) ? "cf-button--selected" : "";
                            Write("                            ");
                            var ariaChecked = IsSelected(row.Answer, scale) ? "true" : "false";
                            Write("                            <div class=\"cf-button-answer cf-button-answer--in-table ");
                            Write(ToStringHelper.ToStringWithCulture(buttonAnswerSelectedClass));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                            Write("\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(row.Answer, scale)));
                            Write("\">\r\n                                <div id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleControlId(row.Answer, scale)));
                            Write("\" class=\"cf-button ");
                            Write(ToStringHelper.ToStringWithCulture(buttonSelectedClass));
                            Write(" cf-button-answer__button\" ");
                            Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(row.Answer, scale)));
                            Write(" role=\"radio\" aria-checked=\"");
                            Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(TabIndex(row.Answer, scale)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(row.Answer, scale)));
                            Write(">\r\n                                    <div class=\"cf-button-answer__text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleTextId(row.Answer, scale)));
                            Write("\">");
                            Write(ToStringHelper.ToStringWithCulture(scale.Text));
                            Write("</div>\r\n                                </div>\r\n                            </div>\r\n\r\n                            ");
                        }
                        else
                        {
                            Write("\r\n                            ");
                            var radioAnswerSelectedClass = IsSelected(row.Answer, scale) ? "cf-radio-answer--selected" : "";
                            Write("                            ");
                            var radioSelectedClass = IsSelected(row.Answer, scale) ? "cf-radio--selected" : "";
                            Write("                            ");
                            var ariaChecked = IsSelected(row.Answer, scale) ? "true" : "false";
                            Write("                            <div class=\"cf-radio-answer ");
                            Write(ToStringHelper.ToStringWithCulture(radioAnswerSelectedClass));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                            Write("\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleId(row.Answer, scale)));
                            Write("\">\r\n                                <div class=\"cf-radio-answer__control\">\r\n                                    <div id=\"");
                            Write(ToStringHelper.ToStringWithCulture(ID.ScaleControlId(row.Answer, scale)));
                            Write("\" class=\"cf-radio ");
                            Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(row.Answer, scale)));
                            Write(" role=\"radio\" aria-checked=\"");
                            Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(TabIndex(row.Answer, scale)));
                            Write("\" ");
                            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(row.Answer, scale)));
                            Write("></div>\r\n                                </div>\r\n                            </div>\r\n\r\n                            ");
                        }
                        Write("                        </div>\r\n                    </div>\r\n                </td>\r\n                ");
                    }

                    Write("\r\n                ");
                    if (Question.AnswersHaveRightText)
                    {
                        Write("                <th class=\"cf-table-layout__cell cf-table-layout__cell--row-head  cf-desktop-grid__cell\">\n                    <div class=\"cf-table-layout-cell cf-table-layout-cell--row-head  cf-desktop-grid__cell-element\">\n                        <div class=\"cf-table-layout-cell__content\">\n                            <div class=\"cf-desktop-grid__right-text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(row.Answer)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(row.Answer.RightText));
                        Write("</div>\r\n                        </div>\r\n                    </div>\r\n                </th>\r\n                ");
                    }
                    Write("\r\n            </tr>\r\n\r\n            ");
                    rowIndex++;
                    Write("      \r\n            ");
                }

                Write("\r\n            ");
                if (rowGroup.AnswerGroup != null)
                {
                    Write("            <tr class=\"cf-table-layout__row cf-table-layout__row-group-end\">\r\n                <td colspan=\"");
                    Write(ToStringHelper.ToStringWithCulture(_table.ColumnsCount));
                    Write("\" class=\"cf-table-layout__cell\"></td>\r\n            </tr>\r\n            ");
                }
                Write("            \r\n        </tbody>\r\n        ");
            }

            Write("\r\n        ");
            if (Question.BottomHeaders)
            {
                Write("            <tfoot>\r\n                <tr class=\"cf-table-layout__head-spacer cf-desktop-grid__head-spacer\" />\r\n                ");
                renderScaleHeaderRow(_table, "bottom-head", false);
                Write("            </tfoot>\r\n        ");
            }
            Write("            \r\n    </table>\r\n\r\n</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
