/*
 * Three kinds of validation message: general, singular and plural.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
	public enum MessageType
	{
		General,
		Singular,
		Plural,
	}
}
