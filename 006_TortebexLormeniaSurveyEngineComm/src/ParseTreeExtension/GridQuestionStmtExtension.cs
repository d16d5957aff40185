using System.Security;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension
{
	/// <summary>
	/// Extension for GridQuestion statement
	/// </summary>
	public class GridQuestionStmtExtension : QuestionStmtExtension
	{
		/// <summary>
		/// Expands a flat list of statement layout boxes; each placeholder becomes one label box
		/// per expanded declarator, and other boxes are copied in order. Entries that are not
		/// LayoutBox instances are dropped.
		/// </summary>
		public static ArrayList ExpandGridStatements(InputLayout persistentInputLayout
			, ArrayList persistentContent, string currentQuestion)
		{
			ArrayList expandedContent = new ArrayList();

			for (int i = 0; i < persistentContent.Count; i++)
			{
				LayoutBox persistentLayoutBox = persistentContent[i] as LayoutBox;

				if (persistentLayoutBox != null)
				{
					LayoutBoxPlaceholder layoutBoxPlaceholder = persistentLayoutBox as LayoutBoxPlaceholder;

					if (layoutBoxPlaceholder != null)
					{
						// Row index is passed as zero and the returned index is ignored, because
						// statement boxes are appended in order rather than placed by row.
						ExpandContentElement(layoutBoxPlaceholder
							, persistentInputLayout.ExternalLinkedList.Declarator
							, currentQuestion
							, expandedContent
							, 0 /*expandedRowIndex*/
							, 0 /*columnIndex, column index is set to zero because a grid question statement doesn't have any columns*/
							, true /*isStatement*/
							, persistentInputLayout);
					}
					else
					{
						expandedContent.Add(persistentLayoutBox);
					}
				}
			}

			return expandedContent;
		}

		/// <summary>
		/// Expands a two-dimensional layout (rows of column lists) into grid cells. Each column
		/// keeps its own next free row, so a placeholder that expands to three options pushes later
		/// content in that column down by three rows only.
		/// </summary>
		public static ArrayList ExpandGridContent(InputLayout persistentInputLayout, ArrayList persistentContent, string currentQuestion)
		{
			// Create the list in which we wish to store
			// expanded layout content. 
			ArrayList expandedContent = new ArrayList();

			// Dictionary to keep track of current expanded row index to set per column - 
			// expandedRowIndex per column
			var expandedRowIndexPerColumn = new Dictionary<int, int>();

			// Iterate through given persistent content
			for (int rowIndex = 0; rowIndex < persistentContent.Count; rowIndex++)
			{
				// Iterate the row content of column index columnIndex
				for (int columnIndex = 0; columnIndex < ((ArrayList)persistentContent[rowIndex]).Count; columnIndex++)
				{
					// A column's counter is created the first time that column index appears,
					// starting at row zero.
					if (!expandedRowIndexPerColumn.ContainsKey(columnIndex))
						expandedRowIndexPerColumn.Add(columnIndex, 0);

					//set straight the default index of row to add content
					LayoutBox persistentLayoutBox = ((ArrayList)persistentContent[rowIndex])[columnIndex] as LayoutBox;

					if (persistentLayoutBox != null)
					{
						LayoutBoxPlaceholder layoutBoxPlaceholder = persistentLayoutBox as LayoutBoxPlaceholder;
						if (layoutBoxPlaceholder != null)
						{
							// The returned value is the next free row in this column after all
							// expanded options were placed.
							expandedRowIndexPerColumn[columnIndex] = ExpandContentElement(layoutBoxPlaceholder
								, persistentInputLayout.ExternalLinkedList.Declarator
								, currentQuestion
								, expandedContent
								, expandedRowIndexPerColumn[columnIndex]
								, columnIndex
								, false /*is not statement*/
								, persistentInputLayout);

							// A two-dimensional dropdown fills both column 0 and column 1 for each
							// row, so the next column's counter is moved to the same row. Without
							// this, content in the next column would be placed over the dropdown
							// rows. This writes key columnIndex + 1 even if that column has not
							// been seen yet.
							if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Dropdown)
							{
								// Prevent rows added from each placeholder on the same row to be stacked
								expandedRowIndexPerColumn[columnIndex + 1] = expandedRowIndexPerColumn[columnIndex];
							}
						}
						else
						{
							// Plain boxes take one row in their column; the post-increment stores
							// the box at the current row and then advances the counter.
							SetContent(expandedContent, expandedRowIndexPerColumn[columnIndex]++, columnIndex, persistentLayoutBox);
						}

					}
				}
			}

			return expandedContent;
		}

		/// <summary>
		/// Expands one placeholder into one cell per declarator and returns the next free row
		/// index. For example, a start row of 2 with 4 declarators returns 6.
		/// </summary>
		internal static int ExpandContentElement(LayoutBoxPlaceholder layoutBoxPlaceholder
			, Declarator expandableDeclarator
			, string currentQuestion
			, ArrayList expandedContent
			, int expandedRowIndex
			, int columnIndex
			, bool isStatement
			, InputLayout persistentInputLayout)
		{
			DeclaratorCollection declaratorCollection = RuntimeContextProvider.CurrentContext.ExpandDeclarator(expandableDeclarator
				, layoutBoxPlaceholder.QuestionIdent
				, layoutBoxPlaceholder.PlaceholderDeclarator);

			Domain scalesDomain = layoutBoxPlaceholder.ScalesDomain;

			// The calculated order maps the placeholder's DomainIndex to a scale member. That
			// member's Ident becomes the check input code for every expanded row.
			DirEntCollection rowOrder = scalesDomain.Dir.CalculatedOrder;

			foreach (Declarator standardDeclarator in declaratorCollection)
			{
				// The declarator Ident serves as both the generated code and the code.
				string generatedCode = standardDeclarator.Ident;

				if (isStatement)
				{
					BuildStatement(expandedContent, standardDeclarator, generatedCode, standardDeclarator.Ident, expandedRowIndex++, columnIndex);
				}
				else
				{
					// Looked up inside the loop, but the result depends only on the placeholder,
					// so every row of this placeholder shares the same scale member.
					DirEnt rowDirEnt = rowOrder[layoutBoxPlaceholder.DomainIndex];
					DomainMember member = scalesDomain.Members[rowDirEnt.DomainIndex];

					if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal
						|| layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal3D)
					{

						BuildInputLayoutNormalAnswer(expandedContent, standardDeclarator, generatedCode, member.Ident, expandedRowIndex++, columnIndex);

					}
					else if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Dropdown)
					{
						// The two-dimensional dropdown always writes to columns 0 and 1 and
						// ignores columnIndex.
						BuildInputLayoutDropdown(standardDeclarator, expandedContent, expandedRowIndex++, null);
					}
					else if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Dropdown3D)
					{
						BuildInputLayoutDropdown3DGrid(standardDeclarator, expandedContent, expandedRowIndex++, columnIndex, (LangObj)null);
					}
				}
			}

			return expandedRowIndex;
		}

		/// <summary>
		/// The generatedCode, code, rowIndex and columnIndex parameters are not used; the box is
		/// appended rather than placed at a row.
		/// </summary>
		public static void BuildStatement(ArrayList expandedContent
			, Declarator declarator, string generatedCode, string code, int rowIndex, int columnIndex)
		{
			LayoutBox box = BuildLayoutBox("left"
				, LayoutBoxColumnType.None
				, null
				, null
				, null
				, LayoutType.Normal);

			box.Parts.Add(new Label(declarator.Label, "vlabel"));

			SealStatement(box, expandedContent);
		}

		public static void BuildInputLayoutNormalAnswer(ArrayList expandedContent
			, Declarator declarator, string generatedCode, string code, int rowIndex, int columnIndex)
		{
			LayoutBox box = BuildLayoutBox("center"
				, LayoutBoxColumnType.None
				, null
				, null
				, null
				, LayoutType.Normal);

			PopulateLayoutBoxWithNormalAnswer(box, declarator, generatedCode, code
				, false      // useAnswerImages, 
				, null       // defaultImage, 
				, null       // hoverImage, 
				, null       // selectedImage, 
				, null       // imageWidth, 
				, null       // imageHeight
			);

			SealLayoutBox(box, expandedContent, rowIndex, columnIndex);

		}

		private static void SealStatement(LayoutBox box, IList content)
		{
			box.Parts.TrimToSize();

			// Add this to grid content.
			content.Add(box);
		}

		/// <summary>
		/// Adds a single check input whose value is the given code. No label is added to the box.
		/// </summary>
		protected static void PopulateLayoutBoxWithNormalAnswer(LayoutBox box, Declarator declarator, string generatedCode, string code
			, bool useAnswerImages
			, string defaultImageUrl
			, string hoverImageUrl
			, string selectedImageUrl
			, string imageWidth
			, string imageHeight)
		{
			CheckInput answerRadioBox = new CheckInput(declarator, code, generatedCode);
			// Add answer images properties
			AddAnswerImageProperties(answerRadioBox, useAnswerImages, defaultImageUrl, hoverImageUrl, selectedImageUrl, null, imageWidth, imageHeight);

			box.Parts.Add(answerRadioBox);
		}

		/// <summary>
		/// BuildInputLayoutDropdown
		/// </summary>
		public static void BuildInputLayoutDropdown(Declarator standardDeclarator
			, ArrayList content
			, int rowNumber
			, LangObj dropDownTitle)
		{
			// Build a layout box for the dropdown
			LayoutBox box = BuildLayoutBox(
				null
				, LayoutBoxColumnType.Label
				, null
				, null
				, null
				, LayoutType.None);
			// for this layout box produce a label
			Label label = new Label(standardDeclarator.Label, "vlabel");
			// add this label to the box
			box.Parts.Add(label);
			// seal this layout box into the grid content
			SealLayoutBox(box, content, rowNumber, 0);

			// second column dropdown
			// build a layout box for the button
			box = BuildLayoutBox(
				null
				, LayoutBoxColumnType.Input
				, null
				, null
				, null
				, LayoutType.None);
			// The label is sealed before the dropdown exists, so LabelFor is set at the end, once
			// the dropdown Id is known.
			DropDown dropdown = new DropDown(standardDeclarator, standardDeclarator.Ident, dropDownTitle);
			box.Parts.Add(dropdown);
			// seal this layout box into the grid content
			SealLayoutBox(box, content, rowNumber, 1);

			// Associate the label s.t.
			// .. the label may be used to set focus to the associated 
			// .. input control (only if it extends BaseLabelTargetInput)
			label.LabelFor = dropdown.Id;
		}

		/// <summary>
		/// The three-dimensional variant places only the dropdown at the given cell, without a row
		/// label.
		/// </summary>
		public static void BuildInputLayoutDropdown3DGrid(Declarator standardDeclarator
			, ArrayList content
			, int rowNumber
			, int columnNumber
			, LangObj dropDownTitle)
		{
			// Build a layout box for the dropdown
			LayoutBox box = BuildLayoutBox(
				"center",
				LayoutBoxColumnType.Label,
				null,
				null,
				null,
				LayoutType.Normal);

			DropDown dropdown = new DropDown(standardDeclarator, standardDeclarator.Ident, dropDownTitle);
			box.Parts.Add(dropdown);
			// seal this layout box into the grid content
			SealLayoutBox(box, content, rowNumber, columnNumber);
		}
		public static void BuildInputLayoutDropdown3DGrid(QuestionStmt questionStmt
			, VarCol vc
			, ArrayList content
			, int rowNumber
			, int columnNumber
			, LayoutType layoutType
			, string styleName
			, IScriptCodeContext context
			, LangObj dropDownTitle
			, Hashtable dropDownElements)
		{
			LayoutBox box = BuildLayoutBox(
				"center",
				LayoutBoxColumnType.Label,
				null,
				styleName,
				context,
				layoutType);

			// rowNumber is used both as the index into vc.Decls and as the grid row, so it must be
			// below the declarator count.
			Declarator standardDeclarator = vc.Decls[rowNumber];
			DropDown dropdown = new DropDown(standardDeclarator, standardDeclarator.Ident, dropDownTitle);
			dropdown.DropDownElements = dropDownElements;

			box.Parts.Add(dropdown);
			// seal this layout box into the grid content
			SealLayoutBox(box, content, rowNumber, columnNumber);
		}
	}
}
