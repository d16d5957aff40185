/*
 * Describes a list-shaped answer layout (an InputLayout) and renders it through an
 * ILegacyLayoutRenderer. It carries many display options, including answer images, sliders,
 * numeric limits, dropdown, searchable multi, ranking and rating-scale flags. The constructors
 * chain down to one core constructor; the longer ones then set fields the core does not take.
 * Traverse renders from an external list once SetExternalList has supplied one. Otherwise it walks
 * the content rows in dir's calculated order. Both paths emit the same nesting: layout begin, then
 * line begin, cell begin, box traverse, cell end and line end for each row, then layout end.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    using System;
    using System.Collections;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

    using Tortebex.Lormenia.SurveyEngine.Common.ParseTreeExtension;

    [Serializable]
    public class ListLayout : InputLayout
    {
        public Dir dir;
        public int maxRows;
        public int maxCols;
        /// <summary>
        /// autoSum is read only through AutoSum and is never changed after construction.
        /// </summary>
        private bool autoSum;
        public bool rankedOrder;
        public bool labelClick;
        public bool answerImageEnabled;
        private readonly string answerImageDefault;
        private readonly string answerImageSelect;
        private readonly string answerImageSelected;
        private readonly string answerImageWidth;
        private readonly string answerImageHeight;
        private readonly string slidebarColor;
        private readonly bool _rightLabel;
        private readonly bool _useAnswerButtons;
        private readonly bool _rankByClick;
        private readonly bool _horizontalRatingScale;
        private readonly bool _horizontalRatingScaleExcludeNonScored;
        private int[] _nonScoredAnswerIndexes;
        private int _answerCount;
        private readonly int _numericSliderSize;
        private readonly bool _numericSlider;
        private readonly bool _numericVerticalSlider;
        /// <summary>
        /// These limits, along with the numeric slider and rightLabel fields, are set only by the
        /// 33-parameter constructor. Every other constructor leaves them null, false or 0.
        /// </summary>
        private readonly double? _realLowerLimit;
        private readonly double? _realUpperLimit;
        private readonly double? _lowerLimit;
        private readonly double? _upperLimit;
        private readonly bool _SearchableMulti;

        public bool CaptureOrder { get; private set; }
        public bool SearchableMulti { get { return _SearchableMulti; } }
        public string SlidebarColor { get { return this.slidebarColor ?? string.Empty; } }
        public bool AnswerImageEnabled { get { return this.answerImageEnabled; } }
        public string AnswerImageHeight { get { return this.answerImageHeight ?? string.Empty; } }
        public string AnswerImageWidth { get { return this.answerImageWidth ?? string.Empty; } }
        public string AnswerImageSelected { get { return this.answerImageSelected ?? string.Empty; } }
        public string AnswerImageSelect { get { return this.answerImageSelect ?? string.Empty; } }
        public string AnswerImageDefault { get { return this.answerImageDefault ?? string.Empty; } }
        public bool RightLabel { get { return this._rightLabel; } }
        public bool UseAnswerButtons { get { return _useAnswerButtons; } }
        public bool RankByClick { get { return _rankByClick; } }
        public bool HorizontalRatingScale { get { return _horizontalRatingScale; } }
        public bool HorizontalRatingScaleExcludeNonScored { get { return _horizontalRatingScaleExcludeNonScored; } }
        public int[] NonScoredAnswerIndexes { get { return _nonScoredAnswerIndexes; } set { _nonScoredAnswerIndexes = value; } }
        public int AnswerCount { get { return _answerCount; } set { _answerCount = value; } }
        public int precision;
        public int scale;
        public bool isDropdown;
        public bool singleSlider;
        Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.ExternalList externalList;

        /// <summary>
        /// Chains with null multi-selection limits to the 24-parameter constructor, which passes
        /// captureOrder false and useAnswerButtons false to the core. The body then overwrites
        /// _useAnswerButtons with this constructor's own argument. Through this path CaptureOrder
        /// and RankByClick stay false.
        /// </summary>
        public ListLayout(Dir dir, int? maxRows, int? maxCols, bool autoSum, bool rankedOrder, bool labelClick, bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected, int precision, int scale, string questionType, bool singleSlider, string slideBarColor, bool dropDown, string answerImageWidth, string answerImageHeight, bool useAnswerImages, string imageWidth, string imageHeight, bool numericSlider, int numericSliderSize, bool numericVerticalSlider, double? lowerLimit, double? upperLimit, double? realLowerLimit, double? realUpperLimit, bool rightLabel, bool searchableMulti, bool useAnswerButtons, bool horizontalRatingScale = false, bool horizontalRatingScaleExcludeNonScored = false)
            : this(dir, maxRows, maxCols, autoSum, rankedOrder, labelClick, answerImageEnabled, answerImageDefault, answerImageSelect, answerImageSelected, precision, scale, questionType, singleSlider, slideBarColor, dropDown, answerImageWidth, answerImageHeight, useAnswerImages, imageWidth, imageHeight, null, null, searchableMulti)
        {
            this._numericSlider = numericSlider;
            this._numericSliderSize = numericSliderSize;
            this._numericVerticalSlider = numericVerticalSlider;
            this._lowerLimit = lowerLimit;
            this._upperLimit = upperLimit;
            this._realLowerLimit = realLowerLimit;
            this._realUpperLimit = realUpperLimit;
            this._rightLabel = rightLabel;
            this._useAnswerButtons = useAnswerButtons;
            this._horizontalRatingScale = horizontalRatingScale;
            this._horizontalRatingScaleExcludeNonScored = horizontalRatingScaleExcludeNonScored;
        }

        /// <summary>
        /// The only constructor that sets _rankByClick. It passes captureOrder and useAnswerButtons
        /// straight to the core constructor.
        /// </summary>
        public ListLayout(Dir dir, int? maxRows, int? maxCols, bool autoSum, bool rankedOrder, bool labelClick, bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected, int precision, int scale, string questionType, bool singleSlider, string slideBarColor, bool dropDown, string answerImageWidth, string answerImageHeight, bool useAnswerImages, string imageWidth, string imageHeight, int? multiItemsSelectedEqual, int? multiItemsSelectedMaximum, bool searchableMulti, bool captureOrder, bool useAnswerButtons, bool rankByClick) : this(dir, maxRows, maxCols, autoSum, rankedOrder, labelClick, answerImageEnabled, answerImageDefault, answerImageSelect, answerImageSelected, precision, scale, questionType, singleSlider, slideBarColor, dropDown, answerImageWidth, answerImageHeight, useAnswerImages, imageWidth, imageHeight, multiItemsSelectedEqual, multiItemsSelectedMaximum, searchableMulti, captureOrder, useAnswerButtons)
        {
            _rankByClick = rankByClick;
        }

        /// <summary>
        /// Defaults captureOrder and useAnswerButtons to false.
        /// </summary>
        public ListLayout(Dir dir, int? maxRows, int? maxCols, bool autoSum, bool rankedOrder, bool labelClick, bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected, int precision, int scale, string questionType, bool singleSlider, string slideBarColor, bool dropDown, string answerImageWidth, string answerImageHeight, bool useAnswerImages, string imageWidth, string imageHeight, int? multiItemsSelectedEqual, int? multiItemsSelectedMaximum, bool searchableMulti)
            : this(dir, maxRows, maxCols, autoSum, rankedOrder, labelClick, answerImageEnabled, answerImageDefault, answerImageSelect, answerImageSelected, precision, scale, questionType, singleSlider, slideBarColor, dropDown, answerImageWidth, answerImageHeight, useAnswerImages, imageWidth, imageHeight, multiItemsSelectedEqual, multiItemsSelectedMaximum, searchableMulti, false, false)
        { }

        /// <summary>
        /// -1 marks "no limit given": the core constructor overwrites these only when its nullable
        /// argument has a value. For example, null keeps -1 and 3 stores 3.
        /// </summary>
        public int multiItemsSelectedEqual = -1;
        public int multiItemsSelectedMaximum = -1;

        public ListLayout(Dir dir, int? maxRows, int? maxCols, bool autoSum, bool rankedOrder, bool labelClick, bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected, int precision, int scale, string questionType, bool singleSlider, string slideBarColor, bool dropDown, string answerImageWidth, string answerImageHeight, bool useAnswerImages, string imageWidth, string imageHeight, int? multiItemsSelectedEqual, int? multiItemsSelectedMaximum, bool searchableMulti, bool captureOrder, bool useAnswerButtons)
        {
            this.dir = dir;
            // A null maxRows or maxCols becomes 0. maxRows == 1 later makes rendering add double
            // separators between rows.
            this.maxRows = !maxRows.HasValue ? 0 : maxRows.Value;
            this.maxCols = !maxCols.HasValue ? 0 : maxCols.Value;
            this.autoSum = autoSum;
            this.rankedOrder = rankedOrder;
            this.labelClick = labelClick;
            this.answerImageEnabled = answerImageEnabled;
            this.answerImageDefault = answerImageDefault;
            this.answerImageSelect = answerImageSelect;
            this.answerImageSelected = answerImageSelected;
            this.answerImageWidth = answerImageWidth;
            this.answerImageHeight = answerImageHeight;
            this.questionType = questionType;
            this.precision = precision;
            this.scale = scale;
            this.singleSlider = singleSlider;
            this.slidebarColor = slideBarColor;
            // externalList starts null, so Traverse takes the static path until SetExternalList
            // supplies a list.
            externalList = null;
            isDropdown = dropDown;
            this.UseAnswerImages = useAnswerImages;
            this.ImageWidth = imageWidth;
            this.ImageHeight = imageHeight;
            this._SearchableMulti = searchableMulti;
            CaptureOrder = captureOrder;
            _useAnswerButtons = useAnswerButtons;
            if (multiItemsSelectedEqual.HasValue)
            {
                this.multiItemsSelectedEqual = multiItemsSelectedEqual.Value;
            }
            if (multiItemsSelectedMaximum.HasValue)
            {
                this.multiItemsSelectedMaximum = multiItemsSelectedMaximum.Value;
            }
        }

        public void SetExternalList(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.ExternalList externalList)
        {
            this.externalList = externalList;
        }

        /// <summary>
        /// The choice depends only on whether SetExternalList last received a non-null list.
        /// </summary>
        public override void Traverse(ILegacyLayoutRenderer v)
        {
            if (externalList != null)
            {
                TraverseExternalList(v);
            }
            else
            {
                this.RenderStaticListLayout(v);
            }
        }

        private void RenderStaticListLayout(ILegacyLayoutRenderer v)
        {
            ArrayList cleanedContent;
            // When ExternalLinkedList is set, the rows come from
            // QuestionStmtExtension.ExpandContent for the current question ID; otherwise content
            // is used as is. Each row is expected to be an ArrayList of LayoutBox objects.
            if (ExternalLinkedList != null)
            {
                cleanedContent = QuestionStmtExtension.ExpandContent(this, content, RuntimeContextProvider.CurrentContext.CurrentQuestionId);
            }
            else
            {
                cleanedContent = content;
            }

            DirEntCollection order = this.dir.CalculatedOrder;
            int rowCount = SearchableMulti ? 1 : order.Count;

            v.ListLayoutBegin(this, rowCount);

            // col is never reset between rows. It rises by one after each row whose last box is
            // Normal or GroupAnswer, and is passed to ListCellBegin. For example, if the rows end
            // in Normal, GroupHeader and Normal boxes, their cells get col 0, 1 and 1.
            int col = 0;
            for (int i = 0; i < rowCount; i++)
            {
                v.ListLineBegin(this, i);
                DirEnt dirEnt = order[i];
                int index = SearchableMulti ? 0 : dirEnt.Index;
                ArrayList rowContent = (ArrayList)cleanedContent[index];
                // A null row gets no cells, but ListLineEnd still closes the line that
                // ListLineBegin opened for it.
                if (rowContent != null)
                {
                    int rowContentLength = rowContent.Count;
                    LayoutBox cb = null;
                    for (int j = 0; j < rowContentLength; j++)
                    {
                        cb = (LayoutBox)rowContent[j];
                        // With accessible rendering, group header boxes get no cell and no
                        // traverse. cb still points at them, so a skipped header that ends a row
                        // still counts in the col check below.
                        if (RuntimeContextProvider.CurrentContext.RequestInfo.UseAccessibleRendering && cb.ElementType == LayoutType.GroupHeader)
                        {
                            continue;
                        }                        
                        // Copies the row's mask ID onto each Label directly inside the box before
                        // it renders. Labels nested deeper are not reached.
                        cb.Parts.OfType<Label>().ToList().ForEach(lb => lb.MaskId = dirEnt.maskID);
                        // During a legacy dynamic list search on a searchable multi, only the box
                        // contents are rendered: no cell wrappers and no separators.
                        if (!IsListSearch)
                        {
                            v.ListCellBegin(cb, j, col);
                        }
                        cb.Traverse(v);
                        if (!IsListSearch)
                        {
                            if (maxRows == 1 && i < rowCount - 1)
                            {
                                v.ContentSeparator();
                                v.ContentSeparator();
                            }
                            v.ListCellEnd(cb);
                        }
                    }

                    // cb stays null when a row holds no boxes, and then col does not move.
                    if (cb != null)
                    {
                        if (cb.ElementType == LayoutType.Normal || cb.ElementType == LayoutType.GroupAnswer)
                        {
                            ++col;
                        }
                    }
                }
                v.ListLineEnd(this);
            }
            v.ListLayoutEnd(this);

        }

        private void TraverseExternalList(ILegacyLayoutRenderer v)
        {
			LayoutBox cb;
            // A dropdown external list renders as one line with one cell at (0, 0). The cell holds
            // a DropDown built from the list's declarator, its Ident and its custom title, inside
            // a fresh box with empty align and colour.
            if (isDropdown)
            {
                v.ListLayoutBegin(this, 1);
                v.ListLineBegin(this, 0);
				cb = new LayoutBox("", "", 1, 1);
                v.ListCellBegin(cb, 0, 0);
                DropDown drop = new DropDown(externalList.Declarator, externalList.Declarator.Ident, externalList.CustomTitle);
                drop.Traverse(v);
                v.ListCellEnd(cb);
                v.ListLineEnd(this);
                v.ListLayoutEnd(this);
            }
            else
            {
                int row = 0;
                // Order comes from the external list's Dir for this layout's mask ID and order.
                // Boxes come from GetLayoutboxes and are indexed by each entry's Index.
                // ListLayoutBegin is told cleanedUpData.Count, not the number of ordered entries.
                DirEntCollection itemOrder = externalList.GetDir(dir.MaskId, this.dir.Order).CalculatedOrder;
                ArrayList cleanedUpData = externalList.GetLayoutboxes(dir.MaskId);
                v.ListLayoutBegin(this, cleanedUpData.Count);
                foreach (DirEnt dirEnt in itemOrder)
                {
                    v.ListLineBegin(this, row++);
                    cb = (LayoutBox)cleanedUpData[dirEnt.Index];
                    v.ListCellBegin(cb, 0, 0);
                    cb.Traverse(v);
                    // row has already been incremented, so this holds for every entry but the
                    // last, as in the static path.
                    if (this.maxRows == 1 && row < itemOrder.Count)
                    {
                        v.ContentSeparator();
                        v.ContentSeparator();
                    }
                    v.ListCellEnd(cb);
                    v.ListLineEnd(this);
                }
                v.ListLayoutEnd(this);
            }
        }

        public double? LowerLimit { get { return this._lowerLimit; } }
        public double? UpperLimit { get { return this._upperLimit; } }
        public double? RealLowerLimit { get { return this._realLowerLimit; } }
        public double? RealUpperLimit { get { return this._realUpperLimit; } }
        public bool NumericSlider { get { return _numericSlider; } }
        public int NumericSliderSize { get { return _numericSliderSize; } }
        public bool NumericVerticalSlider { get { return _numericVerticalSlider; } }

        /// <summary>
        /// Show Formatting Assistance
        /// </summary>
        public bool FormattingAssistance { get; set; }

        public bool AutoSum { get { return autoSum; } }

        /// <summary>
        /// Write a content to the list layout
        /// </summary>
        public LayoutBox SetContent(int row, LayoutBox o)
        {
            // Writes into column 0 and returns whatever the row-and-column overload returns.
            return SetContent(row, 0, o);
        }

        /// <summary>
        /// The same dir.CalculatedOrder that RenderStaticListLayout walks, so RowOrder matches the
        /// order of the rendered lines.
        /// </summary>
        public override Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.DirEntCollection RowOrder
        {
            get { return this.dir.CalculatedOrder; }
        }

        /// <summary>
        /// Reads the current runtime context on every access, so the answer can differ from one
        /// request to the next for the same layout.
        /// </summary>
        private bool IsListSearch
        {
            get
            {
                return SearchableMulti && RuntimeContextProvider.CurrentContext.RequestInfo.IsLegacyDynamicListSearchRequest;
            }
        }
    }
}
