using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	/// <summary>
	/// Generalizes open-ended question features in Web Interview.
	/// </summary>
	public interface IOpenQuestionProperties
	{
		/// <summary>
		/// Question answer field size in chars.
		/// </summary>
		int FieldWidth { get; set; }

		/// <summary>
		/// Corresponds to 'numeric' qualifier at the questionnaire compile time.
		/// </summary>
		bool IsNumeric { get; set; }

		/// <summary>
		/// Number of digits after dot.
		/// </summary>
		int Precision { get; set; }
		/// <summary>
		/// Kept apart from Precision, matching the separate PrecisionError and ScaleError values in
		/// NumFactStatus.
		/// </summary>
		int Scale { get; set; }

		/// <summary>
		/// Lower validation limit in case of numeric question.
		/// </summary>
		double LowerLimit { get; set; }

		/// <summary>
		/// Lower validation limit data type in case of numeric question.
		/// </summary>
		LowerLimitDataType LowerLimitType { get; set; }

		/// <summary>
		/// Upper validation limit in case of numeric question.
		/// </summary>
		double UpperLimit { get; set; }

		/// <summary>
		/// Upper validation limit data type in case of numeric question.
		/// </summary>
		UpperLimitDataType UpperLimitType { get; set; }

		/// <summary>
		/// Indicates that it is an open date question.
		/// </summary>
		bool IsDate { get; set; }
	}
}
