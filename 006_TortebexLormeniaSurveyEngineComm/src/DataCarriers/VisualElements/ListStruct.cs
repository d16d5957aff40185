/*
 * Holds the settings for rendering a list of answer lines and arranges those lines into a grid.
 * The 21-parameter constructor stores the display options and works out row and column counts from
 * the line count and the two limits. The two longer constructors chain into it and then add
 * slider, limit, ranking and rating-scale options. Callers add text through addLine and then call
 * a ToString overload, which records the script setting, creates a new Behavior and hands the
 * object to the renderer's ListStruct method, returning its string.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    public class ListStruct
    {
        /// <summary>
        /// Answer texts in the order addLine received them. The capacity comes from nlines but the
        /// count starts at zero, so rows and cols describe the expected number of lines, not how
        /// many were actually added.
        /// </summary>
        internal ArrayList lines;
        string gridColor;

        /// <summary>
        /// Both counts stay 0 when nlines is 0 or less, because the constructor skips the whole
        /// layout block.
        /// </summary>
        internal int rows;  // > 0 # rows
        internal int cols;  // > 0 # columns to be used
        bool      autoSum;
        bool      rankedOrder;
        bool      labelClick;

        bool answerImageEnabled;
        string answerImageDefault;
        string answerImageSelect;
        string answerImageSelected;
        string answerImageWidth;
        string answerImageHeight;
        string questionType;
        int precision;
        int scale;

        bool singleSlider;
        bool horizontalRatingScale;
        bool horizontalRatingScaleExcludeNonScored;
        int[] nonScoredAnswerIndexes;
        int answerCount;

        string slidebarColor;

        /// <summary>
        /// Returns null until a ToString(v, isUpLevel, scriptEnabled) call has run, and each such
        /// call replaces it with a fresh instance.
        /// </summary>
        public Behavior Behaviors { get { return behavior; } }

        public bool LabelClick { get { return labelClick; } }

        public bool RankedOrder { get { return rankedOrder; } }

        public bool AutoSum { get { return autoSum; } }

        public int Precision { get { return precision; } }

        public int Scale { get { return scale; } }

        public bool SingleSlider { get { return singleSlider; } }

        /// <summary>
        /// Null settings are returned as empty strings here and in the answer-image getters below,
        /// while the fields themselves keep null.
        /// </summary>
        public string SlidebarColor { get { return slidebarColor ?? String.Empty; } }

        public bool HorizontalRatingScale { get { return horizontalRatingScale; } }

        public bool HorizontalRatingScaleExcludeNonScored { get { return horizontalRatingScaleExcludeNonScored; } }

        public int[] NonScoredAnswerIndexes { get { return nonScoredAnswerIndexes; } }

        public int AnswerCount { get { return answerCount; } }

        public bool AnswerImageEnabled { get { return answerImageEnabled; } }

        public string AnswerImageHeight { get { return answerImageHeight ?? String.Empty; } }

        public string AnswerImageWidth { get { return answerImageWidth ?? String.Empty; } }

        public string AnswerImageSelected { get { return answerImageSelected ?? String.Empty; } }

        public string AnswerImageSelect { get { return answerImageSelect ?? String.Empty; } }

        public string AnswerImageDefault { get { return answerImageDefault ?? String.Empty; } }

        /// <summary>
        /// Set only by the 31-parameter constructor, which the longest one chains through; the
        /// 21-parameter constructor leaves it false.
        /// </summary>
        public bool CaptureOrder { get; private set; }

        public int Cols { get { return cols; } }

        public int Rows { get { return rows; } }

        public ArrayList Lines { get { return lines; } }

        //scripting
        Behavior behavior;

        ClientScriptSetting scriptEnabled;

        /// <summary>
        /// Holds whatever the most recent ToString call passed in. Before any call it is the enum's
        /// default value.
        /// </summary>
        public ClientScriptSetting ScriptEnabled
        {
            get
            {
                return scriptEnabled;
            }
        }

        /// <summary>
        /// The -1 from the field initializer is always overwritten, because every constructor
        /// reaches the 21-parameter one, which assigns both multi-item values.
        /// </summary>
        public int MultiItemsSelectedEqual
        {
            get
            {
                return multiItemsSelectedEqual;
            }
        }

        public int MultiItemsSelectedMaximum
        {
            get
            {
                return multiItemsSelectedMaximum;
            }
        }

        bool rightLabel;

        public bool RightLabel
        {
            get
            {
                return rightLabel;
            }
        }

        bool _useAnswerButtons;
        public bool UseAnswerButtons { get { return _useAnswerButtons; } }
        int _numericSliderSize;
        bool _numericSlider;
        bool _numericVerticalSlider;
        double? _realLowerLimit;
        double? _realUpperLimit;
        double? _lowerLimit;
        double? _upperLimit;
        bool _rankByClick;
        public bool RankByClick => _rankByClick;

        /// <summary>
        /// Runs the 21-parameter constructor first, so the grid is laid out before the slider,
        /// limit, search, capture-order and answer-button settings are stored. Rank-by-click and
        /// the rating-scale fields keep their defaults of false, null and 0.
        /// </summary>
        public ListStruct(string gridColor, int nlines, int maxRows, int maxCols, bool autoSum, bool rankedOrder, bool labelClick,
                          bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected,
                          int precision, int scale, string questionType, bool singleSlider, string slideBarColor, string answerImageWidth,
                          string answerImageHeight, int multiItemsSelectedEqual, int multiItemsSelectedMaximum, bool rightLabel, bool numericSlider, 
                          int numericSliderSize, bool numericVerticalSlider, double? lowerLimit, double? upperLimit, double? realLowerLimit,
                          double? realUpperLimit, bool searchableMulti, bool captureOrder, bool useAnswerButtons)
                          : this(gridColor, nlines, maxRows, maxCols, autoSum, rankedOrder, labelClick, answerImageEnabled, answerImageDefault, 
                            answerImageSelect, answerImageSelected, precision, scale, questionType, singleSlider, slideBarColor, 
                            answerImageWidth, answerImageHeight, multiItemsSelectedEqual, multiItemsSelectedMaximum, rightLabel)
        {
            _numericSlider = numericSlider;
            _numericSliderSize = numericSliderSize;
            _numericVerticalSlider = numericVerticalSlider;
            _lowerLimit = lowerLimit;
            _upperLimit = upperLimit;
            _realLowerLimit = realLowerLimit;
            _realUpperLimit = realUpperLimit;
            _searchableMulti = searchableMulti;
            CaptureOrder = captureOrder;
            _useAnswerButtons = useAnswerButtons;
        }

        /// <summary>
        /// Chains through the 31-parameter constructor and then adds the ranking and rating-scale
        /// settings. The nonScoredAnswerIndexes array is stored by reference, so later changes to
        /// the caller's array show through NonScoredAnswerIndexes. answerCount is kept separately
        /// from nlines.
        /// </summary>
        public ListStruct(string gridColor, int nlines, int maxRows, int maxCols, bool autoSum, bool rankedOrder, bool labelClick,
            bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected,
            int precision, int scale, string questionType, bool singleSlider, string slideBarColor, string answerImageWidth,
            string answerImageHeight, int multiItemsSelectedEqual, int multiItemsSelectedMaximum, bool rightLabel, bool numericSlider, 
            int numericSliderSize, bool numericVerticalSlider, double? lowerLimit, double? upperLimit, double? realLowerLimit,
            double? realUpperLimit, bool searchableMulti, bool captureOrder, bool useAnswerButtons, bool rankByClick,
            bool horizontalRatingScale, bool horizontalRatingScaleExcludeNonScored, int[] nonScoredAnswerIndexes, int answerCount)
            : this(gridColor, nlines, maxRows, maxCols, autoSum, rankedOrder, labelClick, answerImageEnabled, answerImageDefault, 
                answerImageSelect, answerImageSelected, precision, scale, questionType, singleSlider, slideBarColor, answerImageWidth, 
                answerImageHeight, multiItemsSelectedEqual, multiItemsSelectedMaximum, rightLabel, numericSlider, numericSliderSize, 
                numericVerticalSlider, lowerLimit, upperLimit, realLowerLimit, realUpperLimit, searchableMulti, captureOrder, useAnswerButtons)
        {
            _rankByClick = rankByClick;
            this.horizontalRatingScale = horizontalRatingScale;
            this.horizontalRatingScaleExcludeNonScored = horizontalRatingScaleExcludeNonScored;
            this.nonScoredAnswerIndexes = nonScoredAnswerIndexes;
            this.answerCount = answerCount;
        }

        /// <summary>
        /// Field initializers run before any constructor body, so this -1 is only the value seen
        /// before the 21-parameter constructor assigns it.
        /// </summary>
        int multiItemsSelectedEqual = -1;

        int multiItemsSelectedMaximum = -1;

        /// <summary>
        /// Lays out the grid with maxRows taking priority, then maxCols, and a single column when
        /// neither limit is positive. A maxCols cap can push rows above maxRows.
        /// </summary>
        public ListStruct(string gridColor, int nlines, int maxRows, int maxCols, bool autoSum, bool rankedOrder, bool labelClick,
                          bool answerImageEnabled, string answerImageDefault, string answerImageSelect, string answerImageSelected,
                          int precision, int scale, string questionType, bool singleSlider, string slideBarColor, string answerImageWidth,
                          string answerImageHeight, int multiItemsSelectedEqual, int multiItemsSelectedMaximum, bool rightLabel)
        {
            this.gridColor = gridColor;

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


            this.multiItemsSelectedEqual = multiItemsSelectedEqual;
            this.multiItemsSelectedMaximum = multiItemsSelectedMaximum;
            this.rightLabel = rightLabel;
            this.singleSlider = singleSlider;
            this.slidebarColor = slideBarColor;

            // ArrayList throws ArgumentOutOfRangeException for a negative capacity, so a negative
            // nlines fails here before any layout is computed.
            lines = new ArrayList(nlines);

            if(nlines > 0)
            {
                if(maxRows > 0)
                {
                    // we do the rows
                    this.rows = Math.Min(nlines, maxRows);
                    // Example: nlines=10, maxRows=4 gives rows=4 and cols=ceil(10/4)=3.
                    this.cols = (int) Math.Ceiling((double) nlines / this.rows);
                    // Continuing the example with maxCols=2: cols becomes 2 and rows becomes
                    // ceil(10/2)=5, which exceeds maxRows, so the column limit wins.
                    if(maxCols > 0 && cols > maxCols)
                    {
                        // too wide
                        cols = maxCols;
                        rows = (int) Math.Ceiling((double) nlines / this.cols);
                    }
                }
                else if(maxCols > 0)
                {
                    // we do the cols
                    this.cols = Math.Min(nlines, maxCols);
                    // Example: nlines=7, maxCols=3 gives cols=3 and rows=ceil(7/3)=3, leaving two
                    // of the nine cells empty.
                    this.rows = (int) Math.Ceiling((double) nlines / this.cols);
                }
                else
                {
                    // unlimited cols i.e. single column
                    this.rows = nlines;
                    // With no positive limit, every line gets its own row.
                    this.cols = 1;
                }
            }
        }

        public string QuestionType { get { return questionType; } }
        public double? LowerLimit { get { return _lowerLimit; } }
        public double? UpperLimit { get { return _upperLimit; } }
        public double? RealLowerLimit { get { return _realLowerLimit; } }
        public double? RealUpperLimit { get { return _realUpperLimit; } }
        public bool NumericSlider => _numericSlider;
        public int NumericSliderSize => _numericSliderSize;
        public bool NumericVerticalSlider => _numericVerticalSlider;
        public bool SearchableMulti { get { return _searchableMulti;} }
        private bool _searchableMulti;

        /// <summary>
        /// Appends without touching rows or cols, and a null text is accepted.
        /// </summary>
        public virtual void addLine(string text)
        {
            lines.Add(text);
        }

        public virtual string getLine(int idx)
        {
            // An idx outside 0..Count-1 makes ArrayList throw ArgumentOutOfRangeException.
            return (String) lines[idx];
        }

        /// <summary>
        /// Renders as not up-level with SCRIPT_ENABLED_MAYBE.
        /// </summary>
        public string ToString(ILegacyLayoutRenderer v)
        {
            return ToString(v, false, ClientScriptSetting.SCRIPT_ENABLED_MAYBE);
        }

        public virtual string ToString(ILegacyLayoutRenderer v, bool isUpLevel)
        {
            return ToString(v, isUpLevel, ClientScriptSetting.SCRIPT_ENABLED_MAYBE);
        }

        public virtual string ToString(ILegacyLayoutRenderer v, bool isUpLevel, ClientScriptSetting scriptEnabled)
        {
            // Stored before rendering so the renderer can read ScriptEnabled while it builds the
            // markup.
            this.scriptEnabled = scriptEnabled;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // A new Behavior for every call, so anything collected by an earlier render is dropped
            // before the renderer runs.
            behavior = new Behavior();

            // All markup comes from the renderer; this object only supplies its settings through
            // the properties.
            sb.Append(v.ListStruct(this));
            return sb.ToString();
        }
    }
}
