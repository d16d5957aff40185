using System;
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
	/// Extension for MultiQuestion statement
	/// </summary>
	public class MultiQuestionStmtExtension : QuestionStmtExtension
	{
		/// <summary>
		/// Expands multi-choice layout rows into grid cells. Each column keeps its own next free
		/// row, so expanding a placeholder shifts only later content in that column.
		/// </summary>
		public static ArrayList ExpandMultiContent(InputLayout persistentInputLayout, ArrayList persistentContent, string currentQuestion)
		{
			ArrayList expandedContent = new ArrayList();

			// Each counter is created the first time its column appears, starting at row zero.
			var expandedRowIndexPerColumn = new Dictionary<int, int>(); // key = column, value = row
			for (int rowIndex = 0; rowIndex < persistentContent.Count; rowIndex++)
			{
				for (int columnIndex = 0; columnIndex < ((ArrayList)persistentContent[rowIndex]).Count; columnIndex++)
				{

					if (!expandedRowIndexPerColumn.ContainsKey(columnIndex))
						expandedRowIndexPerColumn.Add(columnIndex, 0);

					//set straight the default index of row to add content
					LayoutBox persistentLayoutBox = ((ArrayList)persistentContent[rowIndex])[columnIndex] as LayoutBox;


					// Entries that are not LayoutBox instances are skipped, and their column's row
					// counter does not advance.
					if (persistentLayoutBox != null)
					{
						LayoutBoxPlaceholder layoutBoxPlaceholder = persistentLayoutBox as LayoutBoxPlaceholder;
						if (layoutBoxPlaceholder != null)
						{
							// The result is the next free row in this column after one row per
							// expanded declarator.
							expandedRowIndexPerColumn[columnIndex] = ExpandContentElement(layoutBoxPlaceholder,
								persistentInputLayout.ExternalLinkedList.Declarator,
								currentQuestion,
								expandedContent,
								expandedRowIndexPerColumn[columnIndex],
								columnIndex);
							// A two-dimensional open answer writes a label in column 0 and an
							// input in column 1, so the next column's counter is aligned. Without
							// this, later boxes in that column would overwrite the open rows.
							if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Open)
							{
								// Prevent rows added from each placeholder on the same row to be stacked
								expandedRowIndexPerColumn[columnIndex + 1] = expandedRowIndexPerColumn[columnIndex];
							}
						}
						else
						{
							// A non-placeholder box takes exactly one row in its column.
							SetContent(expandedContent, expandedRowIndexPerColumn[columnIndex]++, columnIndex, persistentLayoutBox);
						}
					}
				}
			}
			return expandedContent;
		}

		/// <summary>
		/// Adds one answer cell per declarator, starting at expandedRowIndex. It returns the row
		/// after the last one filled, so 3 declarators starting at row 1 return 4.
		/// </summary>
		internal static int ExpandContentElement(LayoutBoxPlaceholder layoutBoxPlaceholder,
			Declarator expandableDeclarator,
			string currentQuestion,
			ArrayList expandedContent,
			int expandedRowIndex,
			int columnNumber)
		{
			foreach (Declarator decl in RuntimeContextProvider.CurrentContext.ExpandDeclarator(
				expandableDeclarator, layoutBoxPlaceholder.QuestionIdent, layoutBoxPlaceholder.PlaceholderDeclarator))
			{
				BuildInputLayoutAnswer(
					layoutBoxPlaceholder,
					expandedContent,
					decl,
					decl.Ident,	// Generated code is the same as code when expanding layout elements							
					decl.Label,
					expandedRowIndex++,
					columnNumber);
			}
			return expandedRowIndex;
		}

		#region Input Layout Building

		/// <summary>
		/// The context checks are independent ifs, so at most one builder runs only as long as each
		/// placeholder has a single context. Any context not listed here adds no content.
		/// </summary>
		public static void BuildInputLayoutAnswer(LayoutBoxPlaceholder layoutBoxPlaceholder
			, ArrayList content
			, Declarator declarator, string generatedCode, LangObj label, int rowNumber, int columnNumber)
		{
			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
			{
				// The two-dimensional answers ignore columnNumber and always take the whole row.
				BuildInputLayoutNormalAnswer(
					declarator, generatedCode, label
					, content, rowNumber
					, false    // ordered
					);
			}
			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Ordered)
			{
				BuildInputLayoutNormalAnswer(
					declarator, generatedCode, label
					, content, rowNumber
					, true    // ordered
					);
			}

			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Normal3D)
			{
				BuildInputLayoutNormalAnswer3D(
					declarator, generatedCode, label
					, content, rowNumber, columnNumber
					, false    // ordered
					);
			}
			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Ordered3D)
			{
				BuildInputLayoutNormalAnswer3D(
					declarator, generatedCode, label
					, content, rowNumber, columnNumber
					, true    // ordered
					);
			}

			// -2 is passed as the rows value for both open variants.
			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Open)
			{
				// layout type is normal
				// open type = singleline, multiline
				// open style = rows/columns

				BuildInputLayoutAnswerOpentext(
				   declarator

				   , content, rowNumber

				   , layoutBoxPlaceholder.OpenType
				   , layoutBoxPlaceholder.Columns
				   , -2);
			}
			if (layoutBoxPlaceholder.PlaceholderContext == LayoutBoxPlaceholder.PlaceholderContextType.Open3D)
			{
				// layout type is normal
				// open type = singleline, multiline
				// open style = rows/columns

				BuildInputLayoutAnswerOpentext3DGrid(
				   declarator
				   , content, rowNumber, columnNumber

				   , layoutBoxPlaceholder.OpenType
				   , layoutBoxPlaceholder.Columns
				   , -2);
			}
		}
		/// <summary>
		/// The three-dimensional answer places only the input in its cell; row labels come from
		/// elsewhere in the grid.
		/// </summary>
		private static void BuildInputLayoutNormalAnswer3D(Declarator declarator
			, string generatedCode, LangObj label
			, ArrayList content, int rowNumber
			, int columnNumber
			, bool isOrdered)
		{
			LayoutBox box = BuildLayoutBox(
				"center"
				, LayoutBoxColumnType.None
				, null//name
				, null//styleName
				, null//context
				, LayoutType.None
			);

			PopulateLayoutBoxAnswer(box, declarator, generatedCode, label
				, false      // useAnswerImages, 
				, null       // defaultImage, 
				, null       // hoverImage, 
				, null       // selectedImage, 
				, null       // imageWidth, 
				, null       // imageHeight
				, isOrdered
				, LayoutBoxPlaceholder.PlaceholderContextType.Normal3D
				, false      //rankByClick
			);

			SealLayoutBox(box, content, rowNumber, columnNumber);
		}

		private static void BuildInputLayoutNormalAnswer(Declarator declarator
			, string generatedCode, LangObj label
			, ArrayList content, int rowNumber
			, bool isOrdered)
		{
			LayoutBox box = BuildLayoutBox(
				"left", // Default value "left"
				LayoutBoxColumnType.Double, // Creates a double column in HTML
				null, // Name - not used
				null, // Style Name - not used
				null, // Context - not used
				LayoutType.Normal
			);

			PopulateLayoutBoxAnswer(box, declarator, generatedCode, label
				, false      // useAnswerImages, 
				, null       // defaultImage, 
				, null       // hoverImage, 
				, null       // selectedImage, 
				, null       // imageWidth, 
				, null       // imageHeight
				, isOrdered
				, LayoutBoxPlaceholder.PlaceholderContextType.Normal
				, false      //rankByClick
			);

			// This call passes no column, so placement relies on the SealLayoutBox overload that
			// takes a row only.
			SealLayoutBox(box, content, rowNumber);
		}
		/// <summary>
		/// Add row label and textbox to content on specified rowNumber
		/// </summary>
		/// <param name="declarator"></param>
		/// <param name="content"></param>
		/// <param name="rowNumber"></param>
		/// <param name="openContext"></param>
		/// <param name="columns"></param>
		/// <param name="rows"></param>
		public static void BuildInputLayoutAnswerOpentext3DGrid(Declarator declarator
		   , ArrayList content, int rowNumber, int columnNumber
		   , OpenType openContext, int columns, int rows)
		{
			LayoutBox box = BuildLayoutBox(
				"center",
				LayoutBoxColumnType.None,
				null, // Name - not used
				null, // Style Name - not used
				null, // Context - not used
				LayoutType.Normal
			);

			AddOpenInputToBoxAnswer(box, declarator, columns, rows, openContext);

			SealLayoutBox(box, content, rowNumber, columnNumber);
		}

		/// <summary>
		/// Add row label and textbox to content on next available row index
		/// </summary>
		/// <param name="declarator"></param>
		/// <param name="content"></param>
		/// <param name="rowNumber"></param>
		/// <param name="openContext"></param>
		/// <param name="columns"></param>
		/// <param name="rows"></param>
		public static void BuildInputLayoutAnswerOpentext(Declarator declarator
			, ArrayList content, int rowNumber
			, OpenType openContext, int columns, int rows)
		{
			// Build label
			Label label = new Label(declarator.Label, "vlabel");

			LayoutBox box = BuildLayoutBox(
				"left", // Default value "left"
				LayoutBoxColumnType.Label, // Creates a single column in HTML
				null, // Name - not used
				null, // Style Name - not used
				null, // Context - not used
				LayoutType.Normal
			);

			box.Parts.Add(label);
			// The label and the input always go to columns 0 and 1, whatever column the
			// placeholder came from.
			SealLayoutBox(box, content, rowNumber, 0);


			box = BuildLayoutBox(
				   "left", // Default value "left"
				   LayoutBoxColumnType.Input,
				   null, // Name - not used
				   null, // Style Name - not used
				   null, // Context - not used
				   LayoutType.Normal
			   );

			AddOpenInputToBoxAnswer(box, declarator, columns, rows, openContext);

			//associate the label with the open input
			label.LabelFor = ((OpenInput)box.Parts[0]).Id;

			SealLayoutBox(box, content, rowNumber, 1);
		}
		/// <summary>
		/// The input is keyed by the declarator Ident. Scale, precision and resize mode are copied
		/// as given.
		/// </summary>
		protected static void AddOpenInputToBoxAnswer(LayoutBox box, Declarator declarator, int columns, int rows
			, OpenType openContext, bool formattingAss, int scale, int precision, int resizableMode)
		{
			OpenInput op = new OpenInput(declarator, columns, rows, false, false, String.Empty
				, openContext, declarator.Ident, null);

			//Additional Properties
			op.FormattingAssistance = formattingAss;
			op.scale = scale;
			op.precision = precision;
			op.ResizableMode = resizableMode;

			box.Parts.Add(op);
		}
		#endregion Input layout building

		protected static void AddOpenInputToBoxAnswer(LayoutBox box, Declarator declarator, int columns, int rows, OpenType openContext)
		{
			// Uses defaults: no formatting assistance and zero scale, precision and resize mode.
			AddOpenInputToBoxAnswer(box, declarator, columns, rows, openContext, false, 0, 0, 0);
		}

		protected static void PopulateLayoutBoxAnswer(LayoutBox box
			, Declarator declarator, string generatedCode, LangObj label
			, bool useAnswerImages
			, string defaultImageUrl
			, string hoverImageUrl
			, string selectedImageUrl
			, string imageWidth
			, string imageHeight, bool ordered
			, LayoutBoxPlaceholder.PlaceholderContextType type
			, bool rankByClick
			)
		{
			// The label stays null for three-dimensional contexts, and the null is passed on to
			// the image properties.
			Label answerLabel = null;

			// labels on left added only for non 3d
			if (type == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
			{
				answerLabel = new Label(label, "vlabel", 0, generatedCode);
			}

			if (ordered)
			{
				RankInput rankInput = new RankInput(declarator /*ident*/, generatedCode /*inputValue*/, rankByClick /*rankByClick*/
					);
				box.Parts.Add(rankInput);
			}
			else
			{
				// An unordered answer submits the value "1" when checked. Ordered answers use a
				// rank input instead.
				CheckInput answerRadioBox = new CheckInput(declarator
					, "1"      /*inputValue*/
					, generatedCode
				);
				// Add answer images properties
				AddAnswerImageProperties(answerRadioBox, useAnswerImages, defaultImageUrl, hoverImageUrl, selectedImageUrl, answerLabel, imageWidth, imageHeight);

				box.Parts.Add(answerRadioBox);
			}

			// labels on left added only for non 3d
			if (type == LayoutBoxPlaceholder.PlaceholderContextType.Normal)
			{
				// The separator is added before the label, so the input sits left of its label
				// within the double column.
				box.Parts.Add(new ColumnSeparator());
				box.Parts.Add(answerLabel);
			}
		}
	}
}
