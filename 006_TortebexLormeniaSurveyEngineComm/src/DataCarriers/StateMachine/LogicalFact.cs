/*
 * Facts about a question's input: field width, numeric range, precision and scale, password and
 * XssSafe markers, and special-case values with optional labels. All derive from LogicalFact,
 * which adds nothing to Fact and only groups them. RangeFact is the one with logic: it clamps its
 * bounds to what the given precision and scale can hold.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public abstract class LogicalFact : Fact
	{ }

	/// <summary>
	/// Represents the field width related property.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public class SizeFact : LogicalFact
	{
        /// <summary>
        /// Stored as given, with no range check; only the getter exposes it.
        /// </summary>
        private int fieldWidth;
        public int FieldWidth
		{
			get { return fieldWidth; }
		}

        public SizeFact(int fieldWidth)
		{
			this.fieldWidth = fieldWidth;
		}
	}

	/// <summary>
	/// Represents set of data range related properties.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class RangeFact : LogicalFact
	{
		/// <summary>
		/// Sentinel meaning "no bound"; a bound equal to it is neither clamped nor reported valid.
		/// </summary>
		private const double NAValue = -9.999999999e+09;

		private bool maxInclusive;
		public bool MaxInclusive
		{
			get { return maxInclusive; }
		}

		private bool minInclusive;
		public bool MinInclusive
		{
			get { return minInclusive; }
		}

		private double max;
        public double Max
		{
			get { return max; }
		}

		/// <summary>
		/// False for NaN or the sentinel, so callers should check this before using Max.
		/// </summary>
		public bool IsMaxValid
		{
			get { return (!double.IsNaN(max) && (max != NAValue));}
		}

		private double min;
        public double Min
		{
			get { return min; }
		}

		public bool IsMinValid
		{
			get { return (!double.IsNaN(min) && (min != NAValue));}
		}

		/// <summary>
		/// Bounds are clamped to the largest number the given precision and scale can hold. For
		/// precision 5 and scale 2 the limit is (10^5 - 1) / 10^2 = 999.99, so min -5000 becomes
		/// -999.99 and max 500 stays 500. The inclusive flags are stored but play no part in the
		/// clamp.
		/// </summary>
		public RangeFact(double min, double max, bool minInclusive, bool maxInclusive, int precision, int scale)
		{
			this.min = min;
			this.max = max;
			this.minInclusive = minInclusive;
			this.maxInclusive = maxInclusive;

			// Apply restriction range limits if needed
            if (min != NAValue)
			{
				// Apply low range restriction
				double lowBound = -(System.Math.Pow(10, precision) - 1) / System.Math.Pow(10, scale);
				// A NaN min stays NaN because Math.Max returns NaN, and IsMinValid then reports
				// false.
				this.min = System.Math.Max(min, lowBound);
			}
            if (max != NAValue)
            {
                // Apply upper range restrictions
                double upperBound = (System.Math.Pow(10, precision) - 1) / System.Math.Pow(10, scale);
                // A max above the limit is lowered to it; the sentinel skips this step.
                this.max = System.Math.Min(max, upperBound);
            }
		}
	}

	/// <summary>
	/// Summary description for NumFact.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public class NumFact : LogicalFact
	{
		private int scale;
        public int Scale
		{
			get { return scale; }
		}

		private int precision;
		public int Precision
		{
			get { return precision; }
		}

        /// <summary>
        /// Precision and scale are stored unchecked; RangeFact receives these same two numbers
        /// separately to compute its limits.
        /// </summary>
        public NumFact(int precision, int scale)
		{
			this.precision = precision;
			this.scale = scale;
		}
	}
	
	/// <summary>
	/// This fact is a marker of the password property.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public class PasswordFact : LogicalFact
	{
        /// <summary>
        /// Carries no data; its presence alone is the fact.
        /// </summary>
        public PasswordFact() { }
	}

	/// <summary>
	/// Defines special case metrics for particular data types.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public class SpecFact : LogicalFact
	{
		private string specIdent;
		public string SpecIdent
		{
			get { return specIdent; }
		}

		private string val;
        public string Val
		{
			get { return val; }
		}

        /// <summary>
        /// False for both null and an empty string.
        /// </summary>
        public bool HasVal
        {
            get { return val != null && val.Length > 0; }
        }

		/// <summary>
		/// Optional label, null unless set after construction.
		/// </summary>
		private LangObj label;
        public LangObj Label
		{
			get { return label; }
			set { label = value; }
		}

        /// <summary>
        /// Stores the identifier and value as given; no check that either is set.
        /// </summary>
        public SpecFact(string specIdent, string val)
		{
			this.specIdent = specIdent;
			this.val = val;
		}

        /// <summary>
        /// Leaves the identifier and value null, so HasVal is false.
        /// </summary>
        public SpecFact() { }
	}

	/// <summary>
	/// This fact is a marker of the XssSafe option.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Serializable]
	public class XssSafeFact : LogicalFact
	{
		private LangObj label;
        public LangObj Label
		{
			get { return label; }
			set { label = value; }
		}

		/// <summary>
		/// Set once in the constructor and exposed read-only.
		/// </summary>
		private bool isOther;

        public XssSafeFact(bool isOther)
		{
			this.isOther = isOther;
		}

        public bool IsOther { get { return isOther; } }
	}
}
