/*
 * Holds the layout of a grid question: row statements, column banners, the inherited row-by-column
 * content table and many display flags. Traverse drives an ILegacyLayoutRenderer through the whole
 * grid. It first collects the column order from the banners. It then emits optional scale-bar
 * rows, the banner header row, an optional sub-banner row and every statement row with its cells,
 * followed by repeated and bottom headers. Row and column order come from the CalculatedOrder of
 * stmtDir and bannerDir, whose entries index into stmts, banners and content. AddStmts, AddBanner
 * and SetContent must therefore fill those indexes before Traverse runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable()]
	public class GridLayout : InputLayout
    {
		/// <summary>
		/// Marked NonSerialized, so this index is left out when the layout is serialized, and a
		/// deserialized layout starts with the default 0.
		/// </summary>
		[NonSerialized]
		private int currentColumnIndex;

		public int CurrentColumnIndex { get { return currentColumnIndex; } set { currentColumnIndex = value; } }
		/// <summary>
		/// Orders the grid rows; its CalculatedOrder entries point into stmts and into the content
		/// rows.
		/// </summary>
		private Dir stmtDir;
		/// <summary>
		/// Orders the grid columns; its CalculatedOrder entries point into banners through Index or
		/// BannerIndex.
		/// </summary>
		private Dir bannerDir;
		private int scrollControlModus;
		private int scrollControlSize;
		private int scrollBarHorizontal;

		private int scrollBarWidth;
		private bool answerImageEnabled;
		private string answerImageDefault;
		private string answerImageSelect;
		private string answerImageSelected;
		private string answerImageWidth;
		private string answerImageHeight;
		private string grid3DAnswerImages;
		private string grid3DRadioButtons;
		private bool radioButtons;
		private bool gridSlider;
		private string slidebarColor;
		private int textWidth;
		private WebMeasurementUnitType textWidthUnit;

		/// <summary>
		/// Readonly, so it is fixed by the constructor and exposed only through UseAnswerButtons.
		/// </summary>
		private readonly bool _useAnswerButtons;

		public string AutoSums { get { return autoSums; } }

		public bool AutoSumEnabled { get { return autoSumEnabled; } }

        public bool CardSortEnabled{ get { return cardSortEnabled; } set {cardSortEnabled = value;} }
        public int CardSortIncrement { get { return cardSortIncrement; } set { cardSortIncrement = value; } }
        public int CardSortDroppedIncrement { get { return cardSortDroppedIncrement; } set { cardSortDroppedIncrement = value; } }
        public int CardSortVerticalDirection { get; set; }
		public bool AnswerImageEnabled { get { return answerImageEnabled; } }

		/// <summary>
		/// This getter and the next answer-image getters return an empty string instead of null, so
		/// callers can use the value without a null check.
		/// </summary>
		public string AnswerImageHeight { get { return answerImageHeight ?? string.Empty; } }

		public string AnswerImageWidth { get { return answerImageWidth ?? string.Empty; } }

		public string AnswerImageSelected { get { return answerImageSelected ?? string.Empty; } }

		public string AnswerImageSelect { get { return answerImageSelect ?? string.Empty; } }

		public string AnswerImageDefault { get { return answerImageDefault ?? string.Empty; } }

		/// <summary>
		/// A comma-separated list built by AddGrid3dAnswerImage; the constructor starts it as an
		/// empty string.
		/// </summary>
		public string Grid3DAnswerImages { get { return grid3DAnswerImages; } }

		public bool RadioButtons { get { return radioButtons; } }

		public int ScrollControlModus { get { return scrollControlModus; } }

		public int ScrollControlSize { get { return scrollControlSize; } }

		public int ScrollBarHorizontal { get { return scrollBarHorizontal; } }

		public int ScrollBarWidth { get { return scrollBarWidth; } }

		/// <summary>
		/// A comma-separated list built by AddGrid3dRadioButton; it also starts empty.
		/// </summary>
		public string Grid3DRadioButtons { get { return grid3DRadioButtons; } }

		public bool GridSlider { get { return gridSlider; } }

		public string SlidebarColor { get { return slidebarColor; } }

		/// <summary>
		/// Readonly, like the header frequency and bottom-header fields below; the short
		/// constructor sets these three to false, 0 and false.
		/// </summary>
		private readonly bool repeatHeadersMember;

        public bool RepeatHeaders
        {
            get
            {
                return repeatHeadersMember;
            }
        }

        /// <summary>
        /// The number of rendered rows between repeated header blocks in Traverse; it is read only
        /// when RepeatHeaders is true.
        /// </summary>
        private readonly int headerFrequencyMember;

        public int HeaderFrequency
        {
            get
            {
                return headerFrequencyMember;
            }
        }

        private readonly bool bottomHeadersMember;

        public bool BottomHeaders
        {
            get
            {
                return bottomHeadersMember;
            }
        }


		/// <summary>
		/// When true, Traverse adds a right-hand statement cell from statementsRight to each
		/// non-header row. TraverseBanners also renders the last banner once more after the ordered
		/// columns.
		/// </summary>
		private bool leftAndRightGridTextsMember;

		public bool LeftAndRightGridTexts {
			get
			{
				return leftAndRightGridTextsMember;
			}
			set
			{
				leftAndRightGridTextsMember = value;
			}
		}

		/// <summary>
		/// Changes how columns are collected in Traverse. With this flag set, only group-header and
		/// standalone entries contribute columns, through BannerIndex. Nested header passes also
		/// skip Normal entries.
		/// </summary>
		private bool useScaleGroupsMember;

		public bool UseScaleGroups {
			get
			{
				return useScaleGroupsMember;
			}
			set
			{
				useScaleGroupsMember = value;
			}
		}

		/// <summary>
		/// When true, Traverse renders an extra bar-banner row through TraverseBanners with
		/// scaleBars set.
		/// </summary>
		private bool showScaleBarsMember;

		public bool ShowScaleBars {
			get
			{
				return showScaleBarsMember;
			}
			set
			{
				showScaleBarsMember = value;
			}
		}

        private bool autoSumEnabled;
        private bool cardSortEnabled;
        private int cardSortDroppedIncrement;

        public bool AutoScaleWidth { get; set; }

        public bool GridBars { get; set; }

        public bool StarRating { get; set; }

        public bool Carousel { get; set; }
        
        public bool GridBarsExcludeWeighted { get; set; }

        public bool HorizontalRatingScale { get; set; }

        public bool HorizontalRatingScaleExcludeNonScored { get; set; }

        public bool UseAnswerButtons
        {
            get { return _useAnswerButtons; }
        }

        public bool GrayoutSelected { get; set; }
        
        public bool Transposed { get; set; }

		/// <summary>
		/// Delegates to the full constructor with no repeated headers, header frequency 0, no
		/// bottom headers and a text width unit of Pixels.
		/// </summary>
		public GridLayout(
			Dir stmtDir,
			Dir bannerDir,
			int scrollControlModus,
			int scrollControlSize,
			bool answerImageEnabled,
			string answerImageDefault,
			string answerImageSelect,
			string answerImageSelected,
			bool radioButtons,
			bool gridSlider,
			string questionType,
			string slideBarColor,
			string answerImageWidth,
			string answerImageHeight,
			int textWidth,
			bool useAnswerImages,
			string imageWidth,
			string imageHeight,
			int scrollBarHorizontal,
			int scrollBarWidth,
			bool useAnswerButtons)
		: this(
			stmtDir,
			bannerDir,
			scrollControlModus,
			scrollControlSize,
			answerImageEnabled,
			answerImageDefault,
			answerImageSelect,
			answerImageSelected,
			radioButtons,
			gridSlider,
			questionType,
			slideBarColor,
			answerImageWidth,
			answerImageHeight,
			textWidth,
			false, //Repeat Headers
			0, //Header Frequency
			false, //BottomHeaders
			useAnswerImages,
			imageWidth,
			imageHeight,
			WebMeasurementUnitType.Pixels,
			scrollBarHorizontal,
			scrollBarWidth,
			useAnswerButtons)
		{}

        /// <summary>
        /// Banners are looked up by DirEnt.Index or BannerIndex, while stmts and statementsRight
        /// are looked up by row index; the last banner also serves the right-hand text column.
        /// </summary>
        private readonly ArrayList banners = new ArrayList();
        private readonly ArrayList stmts = new ArrayList();
        private readonly ArrayList statementsRight = new ArrayList();
        private string autoSums = "";
        /// <summary>
        /// The default card-sort increment is 2 until the setter changes it.
        /// </summary>
        private int cardSortIncrement = 2;

        // default values are for grids used in categorical variables only and not for regular grid questions
        public GridLayout(Dir stmtDir, Dir bannerDir, int scrollControlModus, int scrollControlSize, bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected, bool radioButtons, bool gridSlider, string questionType, string slideBarColor, string answerImageWidth, string answerImageHeight, int textWidth, bool repeatHeaders, int headerFrequency, bool bottomHeaders, bool useAnswerImages, string imageWidth, string imageHeight, WebMeasurementUnitType textWidthUnit, int scrollBarHorizontal, int scrollBarWidth, bool useAnswerButtons)
		{
			this.stmtDir = stmtDir;
			this.bannerDir = bannerDir;
			this.scrollControlModus = scrollControlModus;
			this.scrollControlSize = scrollControlSize;
			this.answerImageEnabled = answerImageEnabled;
			this.answerImageDefault = answerImageDefault;
			this.answerImageSelect = answerImageSelect;
			this.answerImageSelected = answerImageSelected;
			this.answerImageWidth = answerImageWidth;
			this.answerImageHeight = answerImageHeight;
			// Both grid 3D lists start empty so that the Add methods can test Length without a
			// null check.
			this.grid3DAnswerImages = "";
			this.grid3DRadioButtons = "";
			this.radioButtons = radioButtons;
			this.gridSlider = gridSlider;
			this.questionType = questionType;
			this.slidebarColor = slideBarColor;
			this.textWidth = textWidth;
			this.textWidthUnit = textWidthUnit;

			this.repeatHeadersMember = repeatHeaders;
			this.headerFrequencyMember = headerFrequency;
			this.bottomHeadersMember = bottomHeaders;
			// These three values are stored on the InputLayout base class.
			this.UseAnswerImages = useAnswerImages;
			this.ImageWidth = imageWidth;
			this.ImageHeight = imageHeight;
			this.scrollBarHorizontal = scrollBarHorizontal;
			this.scrollBarWidth = scrollBarWidth;
        	this._useAnswerButtons = useAnswerButtons;
		}

		/// <summary>
		/// Returns the banners in the display order of bannerDir. If fewer banners are stored than
		/// StaticOrder has entries, the list is expanded so that each NestedBanner is followed by
		/// its Subs. For example, with stored banners [A, N], where N has subs s1 and s2, and
		/// StaticOrder holding 4 entries, the array becomes [A, N, s1, s2], so a display entry with
		/// Index 3 yields s2.
		/// </summary>
		public ArrayList GetBanners()
		{
			ArrayList result = new ArrayList();
			DirEntCollection forDisplay = this.bannerDir.CalculatedOrder;
			Banner[] banners = this.banners.Cast<Banner>().ToArray();

			if (banners.Length < this.bannerDir.StaticOrder.Count)
			{
				banners = this.ExpandBanners().ToArray();
			}

			foreach (DirEnt pos in forDisplay)
			{
				result.Add(banners[pos.Index]);
			}	
			return result;
		}

		/// <summary>
		/// Flattens one level of nesting and keeps each top banner ahead of its subs. Union also
		/// drops any sub that compares equal to the top banner or to an earlier sub.
		/// </summary>
		private IEnumerable<Banner> ExpandBanners()
		{
			return this.banners
				.Cast<Banner>()
				.SelectMany(b =>
				{
					var top = new Banner[] { b };
					var group = b as NestedBanner;

					if (group != null)
					{
						return top.Union(group.Subs.Cast<Banner>());
					}

					return top;
				});
		}

        public void AddBanner(Banner b)
        {

            banners.Add(b);
        }

        /// <summary>
        /// The entry is added with a null mask id, unlike statement entries.
        /// </summary>
        public void AddBannerDir(bool fixedPos, LangObj label)
        {
            bannerDir.Add(null, fixedPos, label);
        }

        /// <summary>
        /// Grows stmts through ArrayListSupport.ExtendSize so that index row can be assigned, then
        /// stores the box there and replaces any earlier one.
        /// </summary>
        public void AddStmts(LayoutBox lb, int row)
        {
            ArrayListSupport.ExtendSize(stmts, row + 1);
            stmts[row] = lb;
        }

        public void AddStmtDir(string maskId, bool fixedPos, LangObj label)
        {
            stmtDir.Add(maskId, fixedPos, label);
        }

        /// <summary>
        /// Uses the raw storage index; no display order is applied.
        /// </summary>
        public LayoutBox GetStatement(int row)
        {
            return (LayoutBox)stmts[row];
        }

        public void AddStatementsRight(LayoutBox box, int row)
        {
            ArrayListSupport.ExtendSize(statementsRight, row + 1);
            statementsRight[row] = box;
        }

        /// <summary>
        /// Renders the first header pass with row number 0 and without scale bars.
        /// </summary>
        private void TraverseBanners(ILegacyLayoutRenderer v, DirEntCollection col, bool nested)
        {
            TraverseBanners(v, col, nested, 0, false);
        }

        private void TraverseBanners(ILegacyLayoutRenderer v, DirEntCollection col, bool nested, int number)
        {
                TraverseBanners(v, col, nested, number, false);
        }

        /// <summary>
        /// Renders one header pass over the column entries. A Normal entry renders its banner at
        /// Index, but on a nested pass it renders only when scale groups are off and the banner is
        /// not a SimpleBanner. A Standalone entry renders its banner at BannerIndex with bar height
        /// on a scale-bar pass, renders it plainly on a nested pass, and otherwise renders an empty
        /// cell. A GroupHeader entry renders its banner at BannerIndex without a bar height.
        /// </summary>
        private void TraverseBanners(ILegacyLayoutRenderer v, DirEntCollection col, bool nested, int number, bool scaleBars)
        {
           
            foreach (DirEnt pos in col)
            {
            	if (pos.ItemType == AnswerItemType.Normal)
                {
                    Banner b = (Banner)banners[pos.Index];
					// check if nested attribute is false or nested = true with one line subs/scale group
	                if (!nested || (!UseScaleGroups && !(b is SimpleBanner)) )
                    {
                        b.Traverse(v, nested, number, scaleBars, pos.BarHeight);
                    }
                }
                else if (pos.ItemType == AnswerItemType.Standalone)
                {
	                Banner b = (Banner)banners[pos.BannerIndex];
	                if (scaleBars) 
	                {
	                    b.Traverse(v, nested, number, scaleBars, pos.BarHeight);
	                }
	                else if (nested)
					{
						b.Traverse(v, nested, number);
					}
					else
	                {
						//draw empty cells in the first banner level for standalone banners only
	                	v.EmptyCell(number);
	                }
                }
                else if ( pos.ItemType == AnswerItemType.GroupHeader )
				{
					Banner b = (Banner)banners[pos.BannerIndex];
					b.Traverse(v, nested, number, scaleBars);
				}
            }

			// The last stored banner acts as the header of the right-hand text column and is
			// rendered after all ordered entries.
			if (LeftAndRightGridTexts)
			{
				Banner b = (Banner)banners[banners.Count - 1];
				b.Traverse(v, nested, number);
			}

        }

        public Dir StatementDir
        {
            get
            {
                return stmtDir;
            }
        }

        public Dir BannerDir
        {
            get
            {
                return bannerDir;
            }
        }

        public override DirEntCollection RowOrder
        {
            get
            {
                return stmtDir.CalculatedOrder;
            }
        }

        public DirEntCollection ColumnOrder
        {
            get
            {
                return bannerDir.CalculatedOrder;
            }
        }

        /// <summary>
        /// The order of renderer calls here defines the grid structure, so the Begin and End pairs
        /// must stay balanced and in sequence.
        /// </summary>
        public override void Traverse(ILegacyLayoutRenderer v)
        {
            DirEntCollection rows = stmtDir.CalculatedOrder;
            DirEntCollection cols = bannerDir.CalculatedOrder;
            // get the order and calculate the order for the header rows
            ArrayList colOrder = new ArrayList();
            // colVals holds the header text of each column, and subHeaders holds one flag per
            // column; both stay parallel to colOrder.
            ArrayList colVals = new ArrayList();
			ArrayList subHeaders = new ArrayList();

            bool hasSubHeaders = false;

					// Without scale groups, each column entry adds the columns of its banner at
					// Index; with scale groups, only group-header and standalone entries add
					// columns, through BannerIndex.
					if (!UseScaleGroups)
					{
						foreach (DirEnt pos in cols)
						{
							Banner b = (Banner)banners[pos.Index];
							int oldSize = colOrder.Count;

							// GetColOrder appends content column indexes to colOrder and header
							// texts to colVals, and returns a flag. The flag is copied once for
							// each column just added. For example, a banner that appends 3 columns
							// and returns true adds three true entries to subHeaders and sets
							// hasSubHeaders.
							bool support3900 = b.GetColOrder(colOrder, colVals);

							for (int j = 0; j < colOrder.Count - oldSize; j++)
							{
								subHeaders.Add(support3900);

							}
							hasSubHeaders = support3900 || hasSubHeaders;
						}
					}
					else
					{
						foreach (DirEnt r in cols)
						{
							if (r.ItemType == AnswerItemType.GroupHeader || r.ItemType == AnswerItemType.Standalone)
							{
								Banner b = (Banner)banners[r.BannerIndex];
								int oldSize = colOrder.Count;
								bool support = b.GetColOrder(colOrder, colVals);

								for (int j = 0; j < colOrder.Count - oldSize; j++)
								{
									subHeaders.Add(support);
								}
								hasSubHeaders = support || hasSubHeaders;
							}
						}
					}

            // The row count passed here includes group-header rows, which get no content cells.
            v.GridLayoutBegin(this, rows.Count, colOrder.Count, hasSubHeaders);

			// Without sub-headers, the scale bars sit above the only header row; with sub-headers,
			// they go between the header row and the sub-header row.
			if (!hasSubHeaders && ShowScaleBars)
			{
				v.GridBarBannersBegin(this);
				TraverseBanners(v, cols, false, 0, true);
				v.GridBarBannersEnd(this);
			}

            // first header row
            v.GridBannersBegin(this);
            TraverseBanners(v, cols, false);
            v.GridBannersEnd(this);

            if (hasSubHeaders)
            {

				if (ShowScaleBars)
				{
					v.GridBarBannersBegin(this);
					TraverseBanners(v, cols, true, 0, true);
					v.GridBarBannersEnd(this);
				}
				// second header row
                v.GridSubBannersBegin(this);
                TraverseBanners(v, cols, true);
                v.GridSubBannersEnd(this);
            }

			ArrayList statementsArray;
			ArrayList contentArray;
			// the question is EXPANDED - Attach the content
			if (ExternalLinkedList != null)
			{
				// The expanded row data is not known in advance,
				// get it directly from the row
				string curRowId = RuntimeContextProvider.CurrentContext.CurrentQuestionId;
				// The expanded statements and content are built for the question id currently held
				// by the runtime context.
				statementsArray = QuestionStmtExtension.ExpandStatements(this, this.stmts, curRowId);
				contentArray = QuestionStmtExtension.ExpandContent(this, this.content, curRowId);
			}
			else
			{
				statementsArray = stmts;
				contentArray = content;
			}

			// headerIndex counts rows since the last header block, and groupIndex counts every
			// rendered row. physicalRowCount counts only non-header rows and is passed to each
			// cell. currentContentRow numbers the header blocks repeated after row 0.
			int headerIndex = 0;
			int groupIndex = 0;
			int physicalRowCount = 0;
			int currentContentRow = 0;
			int rowsCount = rows.Count;
            foreach (DirEnt rde in rows)
            {
                // render one full row:
                v.GridRowBegin(this, groupIndex);
                // - render statement, then values (for each column)
                LayoutBox statement = (LayoutBox)statementsArray[rde.Index];
				// Every Label part of the statement box receives this row's mask id, which changes
				// the stored box itself.
				statement.Parts.OfType<Label>().ToList().ForEach(l => l.MaskId = rde.maskID);

				statement.width = textWidth;
				statement.widthunit = textWidthUnit;

				// Negative markers take the place of the column index in GridCellBegin, so
				// statement cells can be told apart from content cells, which are numbered from 0.
				// The markers are -1 for a plain row, -3 for a group header, -4 for a group answer
				// and -2 for the right-hand statement.
				int markerIndex;
				if (rde.IsGroupHeader)
				{
					markerIndex = -3;
				}
				else if (rde.IsGroupAnswer)
				{
					markerIndex = -4;
				}
				else
				{
					markerIndex = -1;
				}
                v.GridCellBegin(statement, null,  markerIndex, physicalRowCount, false);
                statement.Traverse(v);
                v.GridStmtEnd(statement);

                int colCounter = 0;
				// Group-header rows get only their statement cell.
				if (!rde.IsGroupHeader)
				{
					// answer is missing for GroupHeader, there is no need to draw empty cells, they are drawed in template
					foreach (int elem in colOrder)
					{
						// Content is found by the statement's Index and the colOrder value, while
						// header text and the sub-header flag use the column's position. For
						// example, with colOrder [2, 0], the first cell shows content[row][2] with
						// colVals[0].
						LayoutBox content = (LayoutBox)((ArrayList)contentArray[rde.Index])[elem];
						LangObj headerText = (LangObj)colVals[colCounter];
						v.GridCellBegin(content, headerText, colCounter, physicalRowCount, (bool)subHeaders[colCounter]);

						content.Traverse(v);
						v.GridCellEnd(content);
						colCounter++;
					}
					if (LeftAndRightGridTexts && !rde.IsGroupHeader)
					{
						LayoutBox statementRight = (LayoutBox)statementsRight[rde.Index];
						statementRight.width = textWidth;
						statementRight.widthunit = textWidthUnit;

						int markerIndexRight;
						if (rde.IsGroupHeader)
						{
							markerIndexRight = -3;
						}
						else
						{
							markerIndexRight = -2;
						}

						v.GridCellBegin(statementRight, null, markerIndexRight, physicalRowCount, false);
						statementRight.Traverse(v);
						v.GridStmtEnd(statementRight);
					}
				}
                // groupIndex counts group-header rows as well, which the repeat check below relies
                // on.
                groupIndex++;
				if (!rde.IsGroupHeader)
				{
					physicalRowCount++;
				}
                v.GridRowEnd(this);

				headerIndex++;
				// Header blocks repeat after every HeaderFrequency rows, unless the row just
				// rendered was the last one. For example, with 5 rows and a frequency of 2, blocks
				// follow rows 2 and 4 with numbers 1 and 2, and none follows row 5. With a
				// frequency of 0, headerIndex is at least 1 when tested, so no block ever repeats.
				if (RepeatHeaders)
				{
					if ((headerIndex == HeaderFrequency) && (groupIndex < rowsCount))
					{
						currentContentRow++;
						v.GridBannersBegin(this, currentContentRow);
						TraverseBanners(v, cols, false, currentContentRow);
						v.GridBannersEnd(this, currentContentRow);

						if (hasSubHeaders)
						{
							v.GridSubBannersBegin(this);
							TraverseBanners(v, cols, true, currentContentRow);
							v.GridSubBannersEnd(this);
						}

						headerIndex = 0;
					}
				}
            }
            
			// The bottom header takes the next block number after any repeated headers, and
			// SetBottomHeader is called before its banners are rendered.
			if (BottomHeaders)
			{
				currentContentRow++;
				v.SetBottomHeader();

				v.GridBannersBegin(this, currentContentRow);
				TraverseBanners(v, cols, false, currentContentRow);
				v.GridBannersEnd(this, currentContentRow);

				if (hasSubHeaders)
				{
					v.GridSubBannersBegin(this);
					TraverseBanners(v, cols, true, currentContentRow);
					v.GridSubBannersEnd(this);
				}
			}

            v.GridLayoutEnd(this);
		}

        /// <summary>
        /// Null or empty input is ignored. Other values are appended with a comma separator and
        /// turn on answerImageEnabled; for example, "a" followed by "b" gives "a,b".
        /// </summary>
        public void AddGrid3dAnswerImage(string answerImage)
		{
			if (answerImage != null && answerImage.Length > 0)
			{
				if (grid3DAnswerImages.Length > 0)
				{
					grid3DAnswerImages += ",";
				}
				this.grid3DAnswerImages += answerImage;
				answerImageEnabled = true;
			}
		}

        /// <summary>
        /// Works the same way for radio buttons and turns on radioButtons.
        /// </summary>
        public void AddGrid3dRadioButton(string radioButton)
		{
			if (radioButton != null && radioButton.Length > 0)
			{
				if (grid3DRadioButtons.Length > 0)
				{
					grid3DRadioButtons += ",";
				}
				this.grid3DRadioButtons += radioButton;
				radioButtons = true;
			}
		}

        /// <summary>
        /// Works the same way for auto sums: autoSums starts as "" and each non-empty value turns
        /// on autoSumEnabled.
        /// </summary>
        public void AddGrid3dAutoSum(string autoSum)
		{
			if (autoSum != null && autoSum.Length > 0)
			{
				if (autoSums.Length > 0)
				{
					autoSums += ",";
				}
				this.autoSums += autoSum;
				autoSumEnabled = true;
			}
		}
    }
}
