/*
 * Single open-answer question. It holds the typed answer string and input settings: field width,
 * numeric precision and scale, lower and upper limits, and date, geolocation and image-upload
 * flags. Assigning Value calls OnChanged so observers learn of the new answer.
 */
using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
    public class OpenQuestion : QuestionBase, IOpenQuestionProperties, IQuestionWithValue
    {
        public OpenQuestion(string questionId) : base(questionId)
        {
        }

        public string Value
        {
            get { return answer; }
            set
            {
                // The answer is stored before OnChanged runs, so handlers read the new text.
                answer = value;
                OnChanged();
            }
        }

        public int FieldWidth { get => fieldWidth; 
            set => fieldWidth = value;
        }

        public bool IsNumeric { get => isNumeric; 
            set => isNumeric = value;
        }

        public int Precision { get => precision; 
            set => precision = value;
        }

        public int Scale { get => scale; 
            set => scale = value;
        }

        /// <summary>
        /// The stored field stays NaN; only reads substitute, so assigning a real number later
        /// makes both getters return the stored values again.
        /// </summary>
        public double LowerLimit
        {
            get
            {
                // A NaN lower limit reads as -9.999999999e+09 with type Disabled.
                if (double.IsNaN(lowerLimit))
                    return -9.999999999e+09;
                return lowerLimit;
            }
            set => lowerLimit = value;
        }

        public LowerLimitDataType LowerLimitType
        {
            get
            {
                // Checks the same lowerLimit field as LowerLimit, so a NaN limit reports Disabled
                // whatever type was assigned.
                if (double.IsNaN(lowerLimit))
                    return LowerLimitDataType.Disabled;
                return lowerLimitType;
            }
            set => lowerLimitType = value;
        }

        /// <summary>
        /// The upper limit has no NaN handling and is returned as stored.
        /// </summary>
        public double UpperLimit { get => upperLimit; 
            set => upperLimit = value;
        }

        public UpperLimitDataType UpperLimitType { get => upperLimitType; 
            set => upperLimitType = value;
        }

        public bool IsDate { get => isDate; 
            set => isDate = value;
        }

        public bool IsGeolocation { get; set; }
        public bool IsImageUpload { get; set; }

        private string answer;
        private int fieldWidth;
        private bool isNumeric;
        private int precision;
        private int scale;
        private double lowerLimit;
        private LowerLimitDataType lowerLimitType;
        private double upperLimit;
        private UpperLimitDataType upperLimitType;
        private bool isDate;
    }
}
