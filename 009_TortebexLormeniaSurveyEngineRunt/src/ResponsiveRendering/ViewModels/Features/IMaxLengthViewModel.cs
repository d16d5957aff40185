/*
 * Maximum input length; null means no length is set.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IMaxLengthViewModel
	{
		int? MaxLength { get; set; }
	}
}
