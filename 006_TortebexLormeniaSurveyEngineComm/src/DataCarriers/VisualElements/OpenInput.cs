/*
 * Describes a free-text or numeric input part of a question. It records the box size, the password
 * and auto-check options, the question type and style, and optional slider, numeric-limit and
 * date-range settings. The overloads pass decl and id to Input and layer their extra settings on
 * top. Traverse hands the part to the renderer's OpenInputProcess.
 */
using System;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    // we assume for now that we can have an open and a regular row in the same question => no multiple select
    [Serializable]
    public class OpenInput : Input, ILayoutBoxPart
    {
        /// <summary>
        /// The nullable-size overload substitutes DEFAULT_OPEN for missing cols or rows.
        /// DEFAULT_SLIDER_SIZE has the same value as DEFAULT_MULTIOPEN.
        /// </summary>
        public const int DEFAULT_OPEN = -1;
        public const int DEFAULT_MULTIOPEN = -2;
        public const int DEFAULT_OTHER = -3;
        public const int DEFAULT_SLIDER_SIZE = -2;
        /// <summary>
        /// May hold DEFAULT_OPEN (-1) instead of a real size when created through the nullable
        /// overload.
        /// </summary>
        public int cols;
        public int rows;
        public bool passwd;
        public bool autoComplDisabled;
        public bool autocheckother;
        public string questionType;
        public string style;
        private int sliderSize;
        private bool slider;
        private bool verticalSlider;
        private double? realLowerLimit;
        private double? realUpperLimit;
        private double? lowerLimit;
        private double? upperLimit;
        private OpenType openContext;
        private DateTime? mindate;
        private DateTime? maxdate;

        /// <summary>
        /// Passes decl.Ident as the id.
        /// </summary>
        public OpenInput(Declarator decl, int cols, int rows, bool password, bool autoCheckOther, string questionType, OpenType openContext, bool autoCompleDisabled)
            : this(decl, cols, rows, password, autoCheckOther, questionType, openContext, decl.Ident)
        {
            // Only this overload sets the flag; every other path leaves it false, and the nullable
            // overload passes false explicitly.
            this.autoComplDisabled = autoCompleDisabled;
        }

        /// <summary>
        /// Leaves style null.
        /// </summary>
        public OpenInput(Declarator decl, int cols, int rows, bool password, bool autoCheckOther,
            string questionType, OpenType openContext, string id) : this(decl, cols, rows, password, autoCheckOther, questionType, openContext, id, null)
        {
        }

        public OpenInput(Declarator decl, int cols, int rows, bool password, bool autoCheckOther,
            string questionType, OpenType openContext, string id, string style, 
            bool slider, int sliderSize, bool verticalSlider, double? lowerLimit, double? upperLimit, 
            double? realLowerLimit, double? realUpperLimit, DateTime? minDate, DateTime? maxDate)
            : this(decl, cols, rows, password, autoCheckOther, questionType, openContext, id, style)
        {
            // The slider stays off when either limit equals -9999999999.0. A null limit compares
            // unequal to that value, so slider=true with lower=null and upper=10 still gives true.
            this.slider = slider == true && lowerLimit != -9999999999.0 && upperLimit != -9999999999.0;
            this.sliderSize = sliderSize;
            this.verticalSlider = verticalSlider;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.realLowerLimit = realLowerLimit;
            this.realUpperLimit = realUpperLimit;
            // Only this overload fills the date range; the others leave MinDate and MaxDate null.
            this.mindate = minDate;
            this.maxdate = maxDate;
        }

        public OpenInput(Declarator decl, int cols, int rows, bool password, bool autoCheckOther, 
            string questionType, OpenType openContext, string id, string style, 
            bool slider, int sliderSize, bool verticalSlider, double? lowerLimit, double? upperLimit, 
            double? realLowerLimit, double? realUpperLimit)
            : this(decl, cols, rows, password, autoCheckOther, questionType, openContext, id, style)
        {
            // Stored as given, without the limit comparison that the date overload applies.
            this.slider = slider;
            this.sliderSize = sliderSize;
            this.verticalSlider = verticalSlider;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.realLowerLimit = realLowerLimit;
            this.realUpperLimit = realUpperLimit;
        }

        /// <summary>
        /// Base constructor that every other overload ends at; it passes its id through to Input.
        /// </summary>
        public OpenInput(Declarator decl, int cols, int rows, bool password, bool autoCheckOther,
            string questionType, OpenType openContext, string id, string style)
            : base(decl, id)
        {
            this.cols = cols;
            this.rows = rows;
            this.passwd = password;
            this.autocheckother = autoCheckOther;
            this.questionType = questionType;
            this.style = style;
            this.openContext = openContext;
        }

        /// <summary>
        /// Example: cols=null, rows=5 become -1 and 5 before chaining.
        /// </summary>
        public OpenInput(Declarator decl, int? cols, int? rows, bool password, bool autoCheckOther,
            string questionType, OpenType openContext)
            : this(decl, (cols == null) ? DEFAULT_OPEN : cols.Value, (rows == null) ? DEFAULT_OPEN : rows.Value, password,
                autoCheckOther, questionType, openContext, false)
        {
        }

        public OpenType OpenContext { get { return openContext; } }
        public double? LowerLimit { get { return lowerLimit; } }
        public double? UpperLimit { get { return upperLimit; } }
        public double? RealLowerLimit { get { return realLowerLimit; } }
        public double? RealUpperLimit { get { return realUpperLimit; } }
        public bool Slider { get { return slider; } }
        public int SliderSize { get { return sliderSize; } }
        public bool VerticalSlider { get { return verticalSlider; } }
        public DateTime? MinDate { get { return mindate; } }
        public DateTime? MaxDate { get { return maxdate; } }
        /// <summary>
        /// These are set after construction; no constructor assigns them.
        /// </summary>
        public int ResizableMode { get; set; }
        public bool FormattingAssistance { get; set; }
        public int scale { get; set; }
        public int precision { get; set; }
        public bool CameraOnly { get; set; }

        #region IVisitable Members

        /// <summary>
        /// Double dispatch: the renderer decides the markup for this input.
        /// </summary>
        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.OpenInputProcess(this);
        }

        #endregion
    }
}
