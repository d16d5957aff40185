/*
 * Settings for a multiple-choice grid child question. It adds open-text and numeric input
 * properties from IOpenQuestionProperties, a ranking flag, a capture-order flag and an
 * answer-required type. It also holds limits on how many items may be selected and on the sum of
 * their values. All members are plain stored values; nothing here checks them against each other.
 */
using System.Diagnostics.CodeAnalysis;
using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class MultiQuestion : Grid3dChildQuestion, IOpenQuestionProperties
	{
		public MultiQuestion(string questionId)
			: base(questionId)
		{}

		public bool IsOpenText { get => isOpenText;  
			set => isOpenText = value;
		}

		public bool IsRanking { get => isRanking; 
			set => isRanking = value;
		}

        public bool IsCaptureOrder { get; set; }
		/// <summary>
		/// The three item-count limits default to -1, whereas the three sum limits default to 0.0.
		/// </summary>
		public int MultiItemsSelectedEqual { get => multiItemsSelectedEqualValue;
			set => multiItemsSelectedEqualValue = value;
		}

        public int MultiItemsSelectedMin { get => multiItemsSelectedMinValue; 
			set => multiItemsSelectedMinValue = value;
		}

        public int MultiItemsSelectedMax { get => multiItemsSelectedMaxValue; 
			set => multiItemsSelectedMaxValue = value;
		}

        public double MultiSumEqual { get => multiSumEqualValue; 
			set => multiSumEqualValue = value;
		}

        public double MultiSumMin { get => multiSumMinValue; 
			set => multiSumMinValue = value;
		}

        public double MultiSumMax { get => multiSumMaxValue; 
			set => multiSumMaxValue = value;
		}

        public AnswerRequiredType AnswerRequiredType { get; set; }
		public int FieldWidth { get => fieldWidth; 
			set => fieldWidth = value;
		}

		public bool IsNumeric { get => isNumeric; 
			set => isNumeric = value;
		}

        public int Precision { get => precision; 
			set => precision = value;
		}

        /// <summary>
        /// An int input setting next to Precision; it is unrelated to the Scale objects that
        /// GridQuestion holds.
        /// </summary>
        public int Scale { get => scale; 
			set => scale = value;
		}

        public double LowerLimit { get => lowerLimit; 
			set => lowerLimit = value;
		}

        /// <summary>
        /// Unlike OpenQuestion, the limits here are returned exactly as stored, with no NaN
        /// substitution.
        /// </summary>
        public LowerLimitDataType LowerLimitType { get => lowerLimitType; 
			set => lowerLimitType = value;
		}

        public double UpperLimit { get => upperLimit; 
			set => upperLimit = value;
		}

        public UpperLimitDataType UpperLimitType { get => upperLimitType; 
			set => upperLimitType = value;
		}

        /// <summary>
        /// Always reads false and discards assignments, so code working through
        /// IOpenQuestionProperties cannot switch date input on for this type.
        /// </summary>
        public bool IsDate 
		{
			get
			{
				return false;
			}
			set
			{

			}
		}

		private int fieldWidth;
		private bool isNumeric;
		private int precision;
		private int scale;
		private double lowerLimit;
		private LowerLimitDataType lowerLimitType;
		private double upperLimit;
		private UpperLimitDataType upperLimitType;
		private bool isOpenText;
		private bool isRanking;
		private double multiSumEqualValue;
		private double multiSumMinValue;
		private double multiSumMaxValue;
        private int multiItemsSelectedEqualValue = -1;
        private int multiItemsSelectedMinValue = -1;
        private int multiItemsSelectedMaxValue = -1;
	}
}
