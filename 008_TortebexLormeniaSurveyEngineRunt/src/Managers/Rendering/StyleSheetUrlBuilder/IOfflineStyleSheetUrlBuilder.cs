/*
 * Builds a stylesheet's full path from the project id, survey execution mode and version number.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder
{
	public interface IOfflineStyleSheetUrlBuilder
	{
		string GetStyleSheetFullPath(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, int version);
	}
}
