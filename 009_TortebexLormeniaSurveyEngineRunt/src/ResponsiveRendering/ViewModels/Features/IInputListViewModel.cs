/*
 * Exposes the input affix feature for an input list.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IInputListViewModel
	{
		InputAffixFeature InputAffix { get; set; }
	}
}
