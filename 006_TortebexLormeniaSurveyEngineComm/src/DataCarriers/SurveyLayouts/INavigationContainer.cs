/*
 * Exposes three read-only layout placeholder definitions: the navigation area plus its back and
 * next placeholders.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	public interface INavigationContainer
	{
		SurveyLayoutPlaceholderDefinition Navigation { get; }

		SurveyLayoutPlaceholderDefinition NavigationBack { get; }

		SurveyLayoutPlaceholderDefinition NavigationNext { get; }
	}
}
