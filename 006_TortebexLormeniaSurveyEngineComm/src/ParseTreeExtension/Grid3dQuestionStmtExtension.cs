/*
 * Expands design-time grid3d content into the layout used at runtime. ExpandGrid3dContent walks a
 * list of rows, each an ArrayList of cells, and tracks for every column the next expanded row to
 * fill. A plain layout box is written at that row and the column moves down one. A placeholder
 * goes to the Single, Multi or Grid extension chosen by its parent question type, which writes its
 * rows and returns where the column continues. ExpandGrid3dStatements handles a flat list instead,
 * turning each placeholder into one statement per domain member.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension
{
  using System.Collections;
  using DataCarriers.Common;
  using DataCarriers.VisualElements;

  /// <summary>
  /// This class encapsulates logic related to grid3d visual element.
  /// </summary>
  public class Grid3dQuestionStmtExtension : QuestionStmtExtension
  {
    /// <summary>
    /// Expand persistent (design-time) content, so user gets expanded content at his disposal. 
    /// </summary>
    public static ArrayList ExpandGrid3dContent(InputLayout persistentInputLayout,
        ArrayList persistentContent, string currentQuestion)
    {
      // The list to build
      ArrayList expandedContent = new ArrayList();

      // Stores the current expanded row index of any column that needs to contain more than the persisted content
      var columnRowIndices = new System.Collections.Generic.Dictionary<int, int>();

      // Columns fill independently. Suppose column 1's placeholder on row 0 returns 3 and column 0
      // holds only plain boxes. On the next row, column 0's box lands at row 1 and column 1's box
      // at row 3.
      for (int i = 0; i < persistentContent.Count; i++)
      {
        ArrayList persistentRow = (ArrayList)persistentContent[i];

        for (int j = 0; j < persistentRow.Count; j++)
        {
          // A column gets its counter the first time any row reaches it, so a row longer than
          // earlier rows starts its extra column at row 0.
          if (!columnRowIndices.ContainsKey(j))
          {
            columnRowIndices.Add(j, 0);
          }

          // Cells that are not layout boxes are skipped and do not advance their column's row
          // index.
          LayoutBox layoutBox = persistentRow[j] as LayoutBox;
          if (layoutBox != null)
          {
            LayoutBoxPlaceholder layoutBoxPlaceholder = layoutBox as LayoutBoxPlaceholder;
            if (layoutBoxPlaceholder != null)
            {
              // The returned index replaces the column's counter, so the next cell in this column
              // starts after the rows the placeholder produced.
              columnRowIndices[j] = ExpandContentElement(layoutBoxPlaceholder,
                  persistentInputLayout.ExternalLinkedList.Declarator,
                  currentQuestion,
                  expandedContent,
                  columnRowIndices[j], j, false, persistentInputLayout);
            }
            else
            {
              // Post-increment writes at the current row and then moves this column one row down.
              SetContent(expandedContent, columnRowIndices[j]++, j, layoutBox);
            }
          }
        }
      }

      return expandedContent;
    }


    private static int ExpandContentElement(
      LayoutBoxPlaceholder layoutBoxPlaceholder,
      Declarator expandableDeclarator,
      string currentQuestion,
      ArrayList expandedContent,
      int expandedRowIndex,
      int columnIndex,
      bool isStatement,
      InputLayout persistentInputLayout
      )
    {
      // A parent question type other than Single, Multi or Grid matches no branch, so nothing is
      // written and the index comes back unchanged.
      if (layoutBoxPlaceholder.ParentQuestionType == LayoutBoxPlaceholder.QuestionType.Single)
      {
        expandedRowIndex = SingleQuestionStmtExtension.ExpandContentElement(
          layoutBoxPlaceholder,
          expandableDeclarator, currentQuestion, expandedContent, expandedRowIndex, columnIndex);
      }
      else if (layoutBoxPlaceholder.ParentQuestionType == LayoutBoxPlaceholder.QuestionType.Multi)
      {
        expandedRowIndex = MultiQuestionStmtExtension.ExpandContentElement(
          layoutBoxPlaceholder,
          expandableDeclarator, currentQuestion, expandedContent, expandedRowIndex, columnIndex);
      }
      else if (layoutBoxPlaceholder.ParentQuestionType == LayoutBoxPlaceholder.QuestionType.Grid)
      {
        expandedRowIndex = GridQuestionStmtExtension.ExpandContentElement(
          layoutBoxPlaceholder,
          expandableDeclarator,
          currentQuestion,
          expandedContent,
          expandedRowIndex,
          columnIndex,
          false,
          persistentInputLayout);
      }

      return expandedRowIndex;
    }

    /// <summary>
    /// Expand statements with placeholders in it
    /// </summary>
    public static ArrayList ExpandGrid3dStatements(InputLayout persistentInputLayout,
        ArrayList persistentContent, string currentQuestion)
    {
      // The list to build
      ArrayList expandedContent = new ArrayList();

      for (int i = 0; i < persistentContent.Count; i++)
      {
        LayoutBox layoutBox = persistentContent[i] as LayoutBox;
        if (layoutBox != null)
        {
          LayoutBoxPlaceholder layoutBoxPlaceholder = layoutBox as LayoutBoxPlaceholder;
          if (layoutBoxPlaceholder != null)
          {
            // No row bookkeeping here: expanded statements are appended in order after whatever is
            // already in the list.
            ExpandContentElement(layoutBoxPlaceholder,
                persistentInputLayout.ExternalLinkedList.Declarator,
                currentQuestion,
                expandedContent);
          }
          else
          {
            expandedContent.Add(layoutBox);
          }
        }
      }
      return expandedContent;
    }

    private static void ExpandContentElement(
      LayoutBoxPlaceholder layoutBoxPlaceholder,
      Declarator expandableDeclarator,
      string currentQuestion,
      ArrayList expandedContent)
    {
      // Only the first declarator returned by the expansion is used, and its domain members drive
      // the statements.
      Declarator phExpandedDeclarator =
          RuntimeContextProvider.CurrentContext.ExpandDeclarator(expandableDeclarator, currentQuestion, layoutBoxPlaceholder.PlaceholderDeclarator)[0];
      foreach (DomainMember dm in phExpandedDeclarator.Domain.Members)
      {
        // Each domain member becomes one statement labelled from that member, so a four-member
        // domain adds four statements.
        BuildStatement(expandedContent, extractLabel(dm), phExpandedDeclarator);
      }
    }

    public static void BuildStatement(ArrayList expandedContent, LangObj label, Declarator declarator)
    {
      LayoutBox expandedStatement = BuildLayoutBox("left",
          LayoutBoxColumnType.None, null, null,
          null, LayoutType.Normal);

      PopulateSimpleStatement(expandedStatement, label);

      // Nothing more is added to Parts after this point, so its spare capacity is released before
      // the box is stored.
      expandedStatement.Parts.TrimToSize();
      expandedContent.Add(expandedStatement);
    }
  }
}
