/*
 * Expands a single-choice question's stored layout into concrete rows. ExpandSingleContent walks
 * every stored cell, puts each ordinary box in column 0 of its own row, and replaces each
 * placeholder with one row per member of a declarator expanded through the current runtime
 * context. BuildInputLayoutNormalAnswer and PopulateLayoutBoxAnswer then create a check input for
 * each answer, adding a separator and label only in the Normal placeholder context.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension
{
    public class SingleQuestionStmtExtension : QuestionStmtExtension
    {
        public static ArrayList ExpandSingleContent(InputLayout persistentInputLayout, ArrayList persistentContent, string currentQuestion)
        {
            var expandedContent = new ArrayList();
            var expandedRowIndex = 0;

            for (var row = 0; row < persistentContent.Count; row++)
            {
                var rowInputs = (ArrayList)persistentContent[row];
                for (var col = 0; col < rowInputs.Count; col++)
                {
                    // Cells that are not LayoutBox instances, including null cells, are skipped.
                    var layoutBox = rowInputs[col] as LayoutBox;
                    if (layoutBox != null)
                    {
                        var placeholder = layoutBox as LayoutBoxPlaceholder;
                        if (placeholder != null)
                        {
                            ExpandContentElement(placeholder,
                                persistentInputLayout.ExternalLinkedList.Declarator,
                                currentQuestion,
                                expandedContent,
                                expandedRowIndex,
                                col);

                            // Resyncs the row cursor with the grown list so the next cell lands
                            // after the expanded answers. Example: cursor 2 with three domain
                            // members fills rows 2 to 4, and the cursor becomes 5; with no members
                            // it stays 2.
                            expandedRowIndex = expandedContent.Count;
                        }
                        else
                        {
                            // Ordinary boxes go to column 0 of a new row whatever their stored
                            // column, which flattens the layout to one box per row.
                            SetContent(expandedContent, expandedRowIndex++, 0, layoutBox);
                        }
                    }
                }
            }

            return expandedContent;
        }

        internal static int ExpandContentElement(LayoutBoxPlaceholder layoutBoxPlaceholder, Declarator expandableDeclarator, string currentQuestion, ArrayList expandedContent, int expandedRowIndex, int columnIndex)
        {
            // Uses only the first declarator returned by ExpandDeclarator on the current runtime
            // context.
            var expandedDecl = RuntimeContextProvider.CurrentContext.ExpandDeclarator(
                                                        expandableDeclarator,
                                                        layoutBoxPlaceholder.QuestionIdent,
                                                        layoutBoxPlaceholder.PlaceholderDeclarator)[0];

            foreach (DomainMember dm in expandedDecl.Domain.Members)
            {
                // Example: question ident "Q5" and member ident "7" give the generated code
                // "Q5_7", while "7" alone is passed as the answer code.
                var generatedCode = layoutBoxPlaceholder.QuestionIdent + "_" + dm.Ident;
                BuildInputLayoutNormalAnswer(expandedContent, expandedDecl, generatedCode, dm.Ident, extractLabel(dm), expandedRowIndex++, columnIndex, layoutBoxPlaceholder);
            }

            // Returns the row index after the last answer written, which equals the incoming index
            // when the domain has no members.
            return expandedRowIndex;
        }

        public static void BuildInputLayoutNormalAnswer(ArrayList content, Declarator declarator, string generatedCode, string code, LangObj label, int rowNumber, int columnNumber, LayoutBoxPlaceholder layoutBoxPlaceholder)
        {
            // Placeholder contexts other than Normal and Normal3D add nothing to the content.
            if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
            {
                var tempLayoutBox = BuildLayoutBox("left", LayoutBoxColumnType.Double, null, null, null, LayoutType.Normal);
                PopulateLayoutBoxAnswer(tempLayoutBox, declarator, generatedCode, code, label, false, null, null, null, null, null, LayoutBoxPlaceholder.PlaceholderContextType.Normal);
                SealLayoutBox(tempLayoutBox, content, rowNumber);
            }
            else if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal3D)
            {
                // Normal3D answers are centred, use LayoutType.None and keep the given column,
                // whereas Normal answers are left-aligned and always sealed into column 0.
                var tempLayoutBox = BuildLayoutBox("center", LayoutBoxColumnType.Double, null, null, null, LayoutType.None);
                PopulateLayoutBoxAnswer(tempLayoutBox, declarator, generatedCode, code, label, false, null, null, null, null, null, layoutBoxPlaceholder.PlaceholderContext);
                SealLayoutBox(tempLayoutBox, content, rowNumber, columnNumber);
            }
        }

        protected static void PopulateLayoutBoxAnswer(LayoutBox box, Declarator declarator, string generatedCode, string code, LangObj label, bool useAnswerImages, string defaultImageUrl, string hoverImageUrl, string selectedImageUrl, string imageWidth, string imageHeight, LayoutBoxPlaceholder.PlaceholderContextType type)
        {
            var ci = new CheckInput(declarator, code, generatedCode);
            Label l = null;
            if(type == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
            {
                // Only the Normal context gets a label; in other contexts l stays null, which
                // AddAnswerImageProperties allows for.
                l = new Label(label, "vlabel", 0, generatedCode);
            }
           
            // Both callers in this file pass false for useAnswerImages, so no image properties are
            // applied on this path.
            AddAnswerImageProperties(ci, useAnswerImages, defaultImageUrl, hoverImageUrl, selectedImageUrl, l, imageWidth, imageHeight);
            box.Parts.Add(ci);

            if (type == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
            {
                // The separator sits between the check input and its label, giving the order
                // input, separator, label within the box.
                box.Parts.Add(new ColumnSeparator());
                box.Parts.Add(l);
            }
        }
    }
}
