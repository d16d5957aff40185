/*
 * Exposes the read-only layout placeholder definition for the progress bar.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	public interface IProgressbarContainer
	{
		SurveyLayoutPlaceholderDefinition Progressbar { get; }
	}
}
