/*
 * Builds and expands the layout content of survey questions, where content is a list of rows and
 * each row is a list of cells holding LayoutBox objects. ExpandContent and ExpandStatements
 * dispatch on the layout's question type to the single, multi, grid and grid3d subclasses. Those
 * subclasses use the protected helpers here to create boxes, fill them with inputs and labels, and
 * place them with SealLayoutBox.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension
{
    public class QuestionStmtExtension
    {
        /// <summary>
        /// Returns null for null or empty text instead of an empty translated string, so
        /// BuildLayoutBox leaves the style unset when no style name is given.
        /// </summary>
        protected static XlatStr CreateXlatStrIfNecessary(string text, IScriptCodeContext context)
        {
            XlatStr xlatStr = null;
            if (!string.IsNullOrEmpty(text))
            {
                xlatStr = new XlatStr(text, context);
            }
            return xlatStr;
        }

        protected static void AddOtherLabel(LayoutBox box, LangObj label, string fieldName)
        {
            // The label gets the same field name as the OpenInput added just before it by the
            // callers below.
            box.Parts.Add(new Label(label, "ilabel", 0, fieldName));
        }

        protected static void PopulateSimpleStatement(LayoutBox box, LangObj label)
        {
            box.Parts.Add(new Label(label, "vlabel"));
        }

        public static ArrayList ExpandContent(InputLayout persistentInputLayout, ArrayList persistentContent, string currentQuestion)
        {
            ArrayList expandedContent = null;

            // Matching ignores case through ToLowerInvariant; any other type leaves the result
            // null, so callers must handle null, and questionType itself must not be null.
            switch (persistentInputLayout.questionType.ToLowerInvariant())
            {
                case "single":
                    expandedContent = SingleQuestionStmtExtension.ExpandSingleContent(persistentInputLayout, persistentContent, currentQuestion);
                    break;

                case "multi":
                    expandedContent = MultiQuestionStmtExtension.ExpandMultiContent(persistentInputLayout, persistentContent, currentQuestion);
                    break;

                case "grid":
                    expandedContent = GridQuestionStmtExtension.ExpandGridContent(persistentInputLayout, persistentContent, currentQuestion);
                    break;

                case "grid3d":
                    expandedContent = Grid3dQuestionStmtExtension.ExpandGrid3dContent(persistentInputLayout, persistentContent, currentQuestion);
                    break;
            }

            return expandedContent;
        }

        public static ArrayList ExpandStatements(InputLayout persistentInputLayout, ArrayList persistentStatements, string currentQuestion)
        {
            ArrayList expandedContent = null;

            // Only grid and grid3d produce statement rows; single, multi and any other type return
            // null.
            switch (persistentInputLayout.questionType.ToLowerInvariant())
            {
                case "grid":
                    expandedContent = GridQuestionStmtExtension.ExpandGridStatements(persistentInputLayout, persistentStatements, currentQuestion);
                    break;

                case "grid3d":
                    expandedContent = Grid3dQuestionStmtExtension.ExpandGrid3dStatements(persistentInputLayout, persistentStatements, currentQuestion);
                    break;
            }

            return expandedContent;
        }

        protected static void SetContent(ArrayList content, int row, int col, LayoutBox o)
        {
            // Pads the outer list so that index row exists. A row slot that is still null gets a
            // fresh list before the column is padded, and an existing box in that cell is
            // overwritten.
            ArrayListSupport.ExtendSize(content, row + 1);
            var rowContent = (ArrayList)content[row];
            if (rowContent == null)
            {
                rowContent = new ArrayList();
                content[row] = rowContent;
            }
            ArrayListSupport.ExtendSize(rowContent, col + 1);
            rowContent[col] = o;
        }

        protected static void SealLayoutBox(LayoutBox box, ArrayList content, int rowNumber)
        {
            SealLayoutBox(box, content, rowNumber, 0);
        }

        protected static void SealLayoutBox(LayoutBox box, ArrayList content, int rowNumber, int columnNumber)
        {
            // Trims the spare capacity of Parts, then stores the box by reference in the grid; the
            // three-argument overload places it in column 0.
            box.Parts.TrimToSize();
            SetContent(content, rowNumber, columnNumber, box);
        }

        protected static LayoutBox PopulateLayoutBoxWithOtherAnswer(LayoutBox box, string formName, string answerPrecode, int otherColumns, int otherRows, QuestionStmt questionStmt, LangObj label, bool autoCheckOther, string questionType)
        {
            // Example: form "q1" and precode "3" give the field name "q1_3_other", which is looked
            // up as a key in questionStmt.Declarators.
            var fieldName = formName + "_" + answerPrecode + "_other";
            // Column counts of 0 or less and row counts of 1 or less fall back to -3. Example:
            // otherColumns 0 and otherRows 1 both become -3, while 40 and 2 pass through
            // unchanged.
            var otherInputColumns = otherColumns > 0 ? otherColumns : -3;
            var otherInputRows = otherRows > 1 ? otherRows : -3;
            box.Parts.Add(new OpenInput(
                questionStmt.Declarators[fieldName],
                otherInputColumns,
                otherInputRows,
                false,
                autoCheckOther,
                questionType, OpenType.Other, fieldName, null));
            AddOtherLabel(box, label, fieldName);
            return box;
        }

        protected static void AddOtherStatement(LayoutBox box, string fieldName, int otherColumns, int otherRows, LangObj label, string type, Declarator declarator)
        {
            // Uses the same -3 fallback as PopulateLayoutBoxWithOtherAnswer, but takes the
            // declarator and field name from the caller and always passes false for auto-check.
            var otherInputColumns = otherColumns > 0 ? otherColumns : -3;
            var otherInputRows = otherRows > 1 ? otherRows : -3;
            box.Parts.Add(new OpenInput(
                declarator,
                otherInputColumns,
                otherInputRows,
                false,
                false,
                type, OpenType.Other, fieldName, null));
            AddOtherLabel(box, label, fieldName);
        }

        protected static void AddAnswerImageProperties(CheckInput ci, bool useAnswerImages, string defaultImageUrl,
            string hoverImageUrl, string selectedImageUrl, Label l, string imageWidth, string imageHeight)
        {
            // When useAnswerImages is false, nothing is changed and the input and label stay as
            // constructed.
            if (useAnswerImages)
            {
                ci.DefaultImageUrl = defaultImageUrl;
                ci.HoverImageUrl = hoverImageUrl;
                ci.SelectedImageUrl = selectedImageUrl;
                // Image rendering needs a default image together with either no hover image or a
                // selected image. Example: default and hover set with selected empty gives false,
                // default alone gives true, and no default always gives false.
                ci.RenderAsImage = (!string.IsNullOrEmpty(ci.DefaultImageUrl) && string.IsNullOrEmpty(ci.HoverImageUrl)) ||
                    (!string.IsNullOrEmpty(ci.DefaultImageUrl) && !string.IsNullOrEmpty(ci.SelectedImageUrl));

                if (l != null)
                {
                    // The label, when one exists, copies the input's image mode.
                    l.RenderAsImage = ci.RenderAsImage;
                }

                ci.ImageWidth = imageWidth;
                ci.ImageHeight = imageHeight;
            }
        }

        protected static LayoutBox BuildLayoutBox(string alignment, LayoutBoxColumnType columnType, string backgroundColor, string styleName, IScriptCodeContext context, LayoutType layoutType)
        {
            // The background colour is passed straight through, while the style name becomes a
            // translated string only when it is non-empty.
            var tempLayoutBox = new LayoutBox(alignment, backgroundColor, CreateXlatStrIfNecessary(styleName, context), layoutType) { ColumnType = columnType };

            return tempLayoutBox;
        }

        public static LangObj extractLabel(DomainMember domainMember)
        {
            LangObj label;
            // Domain members hold either a LangObj label directly or a NormalDeclarator whose
            // Label is used. Any other value type throws SurveyEngineException naming that type.
            if (domainMember.Value is LangObj)
            {
                label = (LangObj)domainMember.Value;
            }
            else if (domainMember.Value is NormalDeclarator)
            {
                label = ((NormalDeclarator)domainMember.Value).Label;
            }
            else
            {
                throw new SurveyEngineException(string.Format("Invalid object type ('{0}') encountered.",
                                                               domainMember.Value.GetType().Name));
            }

            return label;
        }

        public static bool IsQuestionAllowUserInput(QuestionStmt statement)
        {
            // Only the Open and Grid statement types count as allowing user input; every other
            // VariableDataType returns false.
            return statement.StmtType == Tortebex.Lormenia.Authoring.Schema.VariableDataType.Open
                || statement.StmtType == Tortebex.Lormenia.Authoring.Schema.VariableDataType.Grid;
        }
    }
}
