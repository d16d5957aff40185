/*
 * Kinds of validation check, from required answers to email format.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
	/// <summary>
	/// Members take implicit values from zero in declaration order, so inserting one renumbers all
	/// that follow.
	/// </summary>
	public enum ValidationType
	{
		Required,
		OtherRequired,
		MaxLength,
		Numeric,
		Precision,
		Scale,
		Range,
		MultiCount,
		MultiSum,
		Ranking,
		Date,
		RequiredIfOtherSpecified,
		Geolocation,
		HierarchyForceLowestLevel,
		Email,
	}
}
